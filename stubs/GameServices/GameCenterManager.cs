// Stand-in for the iOS Native plug-in's Game Center client. Game Center is the same service as
// the engine's Social API on iOS, so this hands on to UnityEngine.Social: Init signs in its local
// player, scores are reported (and recorded) through it. A challenge is recorded and its view,
// having nothing to show, is dismissed on the next frame.
using System;
using System.Collections;
using UnityEngine;

public class GameCenterManager : MonoBehaviour
{
	static GameCenterManager host;

	public static event Action<ISN_Result> OnAuthFinished;
	public static event Action<ISN_Result> OnScoreSubmitted;
	public static event Action OnGameCenterViewDismissed;

	public static bool IsInitialized { get; private set; }
	public static bool IsPlayerAuthenticated { get { return Social.localUser.authenticated; } }

	// The last challenge issued: its leaderboard and message.
	public static string lastChallengeLeaderboard { get; private set; }
	public static string lastChallengeMessage { get; private set; }

	public static void Init()
	{
		IsInitialized = true;
		Social.localUser.Authenticate(success =>
		{
			if (OnAuthFinished != null)
				OnAuthFinished(new ISN_Result(success));
		});
	}

	public static void ReportScore(long score, string leaderboardId)
	{
		Social.ReportScore(score, leaderboardId, success =>
		{
			if (OnScoreSubmitted != null)
				OnScoreSubmitted(new ISN_Result(success));
		});
	}

	public static void IssueLeaderboardChallenge(string leaderboardId, string message)
	{
		lastChallengeLeaderboard = leaderboardId;
		lastChallengeMessage = message;
		if (host == null)
		{
			GameObject go = new GameObject("GameCenterManager");
			UnityEngine.Object.DontDestroyOnLoad(go);
			host = go.AddComponent<GameCenterManager>();
		}
		host.StartCoroutine(DismissView());
	}

	static IEnumerator DismissView()
	{
		yield return null;
		if (OnGameCenterViewDismissed != null)
			OnGameCenterViewDismissed();
	}
}
