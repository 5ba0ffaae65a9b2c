// Stand-in for the Firebase Remote Config fetch information: how the last fetch ended.
using System;

namespace Firebase.RemoteConfig
{
	public sealed class ConfigInfo
	{
		public LastFetchStatus LastFetchStatus { get; internal set; }
		public FetchFailureReason LastFetchFailureReason { get; internal set; }
		public DateTime ThrottledEndTime { get; internal set; }

		internal ConfigInfo()
		{
			LastFetchStatus = LastFetchStatus.Pending;
		}
	}
}
