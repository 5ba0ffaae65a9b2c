// Stand-in for the Android Native plug-in's Google Play connection result.
public class GooglePlayConnectionResult
{
	public int code { get; }

	public bool IsSuccess { get { return code == 0; } }
}
