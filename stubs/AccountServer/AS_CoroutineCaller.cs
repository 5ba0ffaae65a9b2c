// Stand-in for the Account System plug-in's coroutine host: an object kept across scene loads
// whose only job is to run coroutines (the account calls and the cloud-save watchdogs).
using UnityEngine;

public class AS_CoroutineCaller : MonoBehaviour
{
	public static AS_CoroutineCaller Create()
	{
		GameObject go = new GameObject("AS_CoroutineCaller");
		UnityEngine.Object.DontDestroyOnLoad(go);
		return go.AddComponent<AS_CoroutineCaller>();
	}
}
