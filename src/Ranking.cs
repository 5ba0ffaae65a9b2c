/*
 * Connects the game to platform leaderboards and achievements through Unity's Social API, and on
 * iOS through GameCenterManager events. The start methods authenticate and then call
 * Octahedron.Connected and push achievement progress. EndGame keeps the best unsent score and
 * distance and submits them. EnterRanking and AndroidRankingFromResult authenticate, submit and
 * show the leaderboard UI, and call Dismiss to update the stats and results screens. Event
 * handlers unsubscribe themselves first so each runs once per subscription, and a pending score
 * resets to zero only after its report succeeds.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using SA.Common.Models;

public static class Ranking
{
    public static bool ready
    {
        get 
        {
            // True once the platform reports a non-empty local user id.
            return !string.IsNullOrEmpty(Social.localUser.id);
        }
    }

    public static string id
    {
        get 
        {
            // CloudSave also uses this as its login name.
            return Social.localUser.id;
        }
    }

    #region Cloud
    public static void CloudLogin() 
    {
        Debug.Log("#RK " + Social.localUser.state);

        // The authentication result is not used.
        Social.localUser.Authenticate(success =>
        {
        });
    }

    static void OnAuthFinishedCloud(ISN_Result res)
    {
        // Removes itself so that it runs only once.
        GameCenterManager.OnAuthFinished -= OnAuthFinishedCloud;

        
    }
    #endregion

    #region Leaderboards

    //In this order
    private static readonly string[] achievementIds = new string[]
    {
        "ACHIEVEMENT_ID_0",
        "ACHIEVEMENT_ID_1",
        "ACHIEVEMENT_ID_2",
        "ACHIEVEMENT_ID_3",
        "ACHIEVEMENT_ID_4",
        "ACHIEVEMENT_ID_5",
        "ACHIEVEMENT_ID_6",
        "ACHIEVEMENT_ID_7",
        "ACHIEVEMENT_ID_8",
        "ACHIEVEMENT_ID_9"
    };

    #region GooglePlay

    /// <summary>
    /// Leaderboard ids shared by the Social and GameCenterManager submit paths.
    /// </summary>
    private const string scoreRankingID = "SCORE_LEADERBOARD_ID";
    private const string distanceRankingID = "DISTANCE_LEADERBOARD_ID";
    #endregion

    public static void EnterRanking()
    {
        Debug.Log("#RK " + Social.localUser.state); 
        
        // Success submits and opens the leaderboard; failure runs Dismiss so the loading state is
        // cleared.
        Social.localUser.Authenticate(success =>
        {

            if (success)
            {
                DoOpen();
            }
            else
            {
                Dismiss();
            }
        });
    }


    private static void IOSSubmitRanking() 
    {
        if (GameCenterManager.IsPlayerAuthenticated)
        {
            // Both handlers are removed before one is added, so repeated calls do not stack
            // duplicates; the score handler then chains the distance report.
            GameCenterManager.OnScoreSubmitted -= OnScoreSubmited;
            GameCenterManager.OnScoreSubmitted -= OnDistanceSubmited;

            GameCenterManager.OnScoreSubmitted += OnScoreSubmited;
            GameCenterManager.ReportScore(Stats.highscoreRK, scoreRankingID);
        }
        else
        {
            // When no player is signed in, this authenticates first, and IOSAfterAuthenticate
            // calls back into this method.
            GameCenterManager.OnAuthFinished += IOSAfterAuthenticate;
            GameCenterManager.Init();
        }
        
    }

    public static void IOSSStart() 
    {


        if (GameCenterManager.IsPlayerAuthenticated)
        {
            // Octahedron.Connected and the achievements run only after authentication.
            Octahedron.Connected();
            SubmitAchievements();
        }
        else
        {
            GameCenterManager.OnAuthFinished += IOSAfterAuthenticate;
            GameCenterManager.Init();
        }
    }

    public static void AndroidStart() 
    {
        Social.localUser.Authenticate(success =>
        {
            if (success)
            {
                Octahedron.Connected();
                SubmitAchievements();
            }
        });
    }

    public static void EndGame(int _score, int _distance) 
    {
        // Keeps the best value the leaderboard has not yet accepted. Example: a highscoreRK of
        // 1200 left by a failed report and a new score of 900 leaves 1200 pending.
        Stats.highscoreRK = Mathf.Max(Stats.highscoreRK, _score);
        Stats.distanceRK = Mathf.Max(Stats.distanceRK, _distance);

        SubmitLeaderboards();
        SubmitAchievements();
    }

    private static void AndroidSubmitRanking()
    {
        if (Social.localUser.authenticated) 
        {
            // Score and distance are reported independently, and each pending value resets to zero
            // only when its own report succeeds.
            Social.ReportScore(Stats.highscoreRK, scoreRankingID, (success) =>
            {
                if (success)
                {
                    Stats.highscoreRK = 0;
                }
            });

            Social.ReportScore(Stats.distanceRK, distanceRankingID, (success) =>
            {
                if (success)
                {
                    Stats.distanceRK = 0;
                }
            });
        }
    }

    private static void IOSAfterAuthenticate(ISN_Result res)
    {
        GameCenterManager.OnAuthFinished -= IOSAfterAuthenticate;

        if (res.IsSucceeded)
        {
            Octahedron.Connected();
            IOSSubmitRanking();
            SubmitAchievements();
        }
    }

    private static void SubmitAchievement(float _value, int _id)
    {

        // _value is percent progress from 0 to 100, and _id indexes achievementIds.
        Social.ReportProgress(achievementIds[_id], _value, (success) =>
        {
            
        });
    }

    private static void SubmitAchievements()
    {
        //Achievements
        SubmitAchievement(Mathf.Clamp01(Achievements.GetValue(MissionManagement.Values.LifetimeGames) / 5f) * 100f, 0);
        // Each line divides a tracked value by its goal, clamps the result to 0..1 and scales it
        // to a percent; a LifetimeMetros value of 12500 against 25000 gives 50.
        SubmitAchievement(Mathf.Clamp01(Achievements.GetValue(MissionManagement.Values.LifetimeMetros) / 25000f) * 100f, 1);
        SubmitAchievement(Mathf.Clamp01(Achievements.GetValue(MissionManagement.Values.LifetimeSavemes) / 5f) * 100f, 2);
        SubmitAchievement(Mathf.Clamp01(Achievements.GetValue(MissionManagement.Values.LifetimeKills) / 250f) * 100f, 3);
        SubmitAchievement(Mathf.Clamp01(Achievements.GetValue(MissionManagement.Values.OpenPinatas) / 10f) * 100f, 4);
        SubmitAchievement(Mathf.Clamp01(Achievements.GetValue(MissionManagement.Values.Metros) / 5000f) * 100f, 5);
        SubmitAchievement(Mathf.Clamp01(Achievements.GetValue(MissionManagement.Values.LifetimeGreenfire) / 1f) * 100f, 6);
        SubmitAchievement(Mathf.Clamp01(Achievements.GetValue(MissionManagement.Values.Pets) / 7f) * 100f, 7);
        SubmitAchievement(Mathf.Clamp01(Achievements.GetValue(MissionManagement.Values.Characters) / 7f) * 100f, 8);
        SubmitAchievement(Mathf.Clamp01(Achievements.GetValue(MissionManagement.Values.UnlockedColors) / 24f) * 100f, 9);

    }

    private static void SubmitLeaderboards()
    {

        // Only the Social-based submit runs here; the GameCenterManager chain runs through
        // IOSSubmitRanking.
        AndroidSubmitRanking();
    }

    public static void AndroidRankingFromResult() 
    {
        Social.localUser.Authenticate(success =>
        {
            if (success)
            {
                // Submits leaderboards only, not achievements, before showing the UI.
                SubmitLeaderboards();
                Open();
            }
            else 
            {
                Dismiss();
            }
        });
        
    }


    public static void Dismiss()
    {
        // Clears the ranking loading flag, then refreshes whichever of the stats and results
        // screens is active.
        Statistics.isRLoading = false;

        if (StoreGeneral.instance.m_stats != null && StoreGeneral.instance.m_stats.isActiveAndEnabled)
        {
            StoreGeneral.instance.stats_C.Refresh();
        }
        if (StoreGeneral.instance.m_results != null && StoreGeneral.instance.m_results.isActiveAndEnabled)
        {
            StoreGeneral.instance.results_C.CloseChallenge();
        }

    }

    private static void DoOpen() 
    {
        Submit();
        Open();
    }


    private static void Submit() 
    {
        Debug.Log("#RK submit");
        

        SubmitAchievements();
        SubmitLeaderboards();
    }

    #region IOS

    


    static void OnScoreSubmited(ISN_Result result)
    {
        GameCenterManager.OnScoreSubmitted -= OnScoreSubmited;

        if (result.IsSucceeded)
        {
            Stats.highscoreRK = 0;

            // Distance is sent only after the score report succeeds, so a failed score report
            // leaves both values pending.
            GameCenterManager.OnScoreSubmitted += OnDistanceSubmited;
            GameCenterManager.ReportScore(Stats.distanceRK, distanceRankingID);
        }
    }

    static void OnDistanceSubmited(ISN_Result result)
    {
        GameCenterManager.OnScoreSubmitted -= OnDistanceSubmited;

        if (result.IsSucceeded)
        {
            Stats.distanceRK = 0;
        }
    }
    #endregion

    private static void Open()
    {
        Debug.Log("#RK fopen");

        Social.ShowLeaderboardUI();

        // Dismiss runs right after the UI call, resetting the loading state of the screens behind
        // it.
        Dismiss();

        AnalyticsSS.DoEvent("firstranking");
        AnalyticsSS.Event("enteredRanking");
    }

    private static void ActionConnected()
    {
        // A one-shot handler: it unsubscribes before opening.
        GooglePlayConnection.ActionPlayerConnected -= ActionConnected;
        DoOpen();
    }

    private static void ActionConnectionResultReceived(GooglePlayConnectionResult result)
    {
        GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;
        if (result.IsSuccess)
        {
            DoOpen();
        }
        else
        {
            // Failure only logs the code; Dismiss is not called.
            Debug.Log("Connection failed with code: " + result.code);
        }
    }
    #endregion

    #region Auth
    #region iOS
    private static void OnAuthFinished(ISN_Result res) 
    {
        GameCenterManager.OnAuthFinished -= OnAuthFinished;

        if (res.IsSucceeded)
        {
            DoOpen();
        }
        else 
        {
            Dismiss();
        }
    }
    private static void OnAuthFinishedStart(ISN_Result res)
    {
        GameCenterManager.OnAuthFinished -= OnAuthFinishedStart;

        // Failure does nothing here; success submits without opening the UI.
        if (res.IsSucceeded)
        {
            

            Submit();
        }
    }
    #endregion
    #endregion
}
