// Stand-in for the Firebase Remote Config fetch status.
namespace Firebase.RemoteConfig
{
	public enum LastFetchStatus
	{
		Success,
		Failure,
		Pending
	}
}
