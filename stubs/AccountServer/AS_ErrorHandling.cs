// Stand-in for the Account System plug-in's error check: every server error message starts
// with "Error".
public static class AS_ErrorHandling
{
	public static bool IsAnError(string message)
	{
		return message == null || message.StartsWith("Error");
	}
}
