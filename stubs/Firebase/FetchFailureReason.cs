// Stand-in for the Firebase Remote Config fetch failure reason.
namespace Firebase.RemoteConfig
{
	public enum FetchFailureReason
	{
		Error,
		Throttled
	}
}
