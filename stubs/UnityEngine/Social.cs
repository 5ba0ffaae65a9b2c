// Stand-in for the Unity engine: the Social API (a local player; scores and progress are recorded in EngineHost).
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		internal static LocalUser user = new LocalUser();

		public static ILocalUser localUser { get { return user; } }

		/// <summary>Recorded in EngineHost.reportedScores; the callback gets whether the user is signed in.</summary>
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			EngineHost.reportedScores.Add(Tuple.Create(board, score));
			if (callback != null) callback(user.authenticated);
		}

		/// <summary>Recorded in EngineHost.reportedProgress; the callback gets whether the user is signed in.</summary>
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			EngineHost.reportedProgress.Add(Tuple.Create(achievementID, progress));
			if (callback != null) callback(user.authenticated);
		}

		/// <summary>Counted in EngineHost.leaderboardShown.</summary>
		public static void ShowLeaderboardUI()
		{
			EngineHost.leaderboardShown++;
		}

		internal class LocalUser : ILocalUser
		{
			internal bool signedIn;

			public bool authenticated { get { return signedIn; } }
			public string id { get { return signedIn ? EngineHost.localPlayerId : "0"; } }
			public UserState state { get { return signedIn ? UserState.Online : UserState.Offline; } }

			/// <summary>Signs in as the local player at once.</summary>
			public void Authenticate(Action<bool> callback)
			{
				signedIn = true;
				if (callback != null) callback(true);
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string id { get; }
		UserState state { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public enum UserState
	{
		Online = 0,
		Offline = 3
	}
}
