// Stand-in for the Account System plug-in's helper methods: removes a finished coroutine host.
public static class AS_Methods
{
	public static void Destroy(AS_CoroutineCaller caller)
	{
		if (caller != null)
			UnityEngine.Object.Destroy(caller.gameObject);
	}
}
