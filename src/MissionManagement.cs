using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The mission list, the player level it gives, and the session of the run being played. Missions
/// are taken in table order, at most three open at a time; every three completed missions raise the
/// level by one, up to maxLevel. Progress is stored per mission under "mprogress" + index.
/// </summary>
public static class MissionManagement
{
	/// <summary>
	/// What missions and achievements measure. The Lifetime values add up over runs, the plain
	/// ones count a single run; the rest are read from the classes that own them.
	/// </summary>
	public enum Values
	{
		Points,
		Metros,
		Souls,
		Feathers,
		Kills,
		OpenPortal,
		GreenFire,
		LifetimeGames,
		LifetimeMetros,
		LifetimeSouls,
		LifetimeFeathers,
		LifetimeKills,
		LifetimeDestroys,
		LifetimePowerups,
		LifetimePinatas,
		LifetimeSavemes,
		LifetimeGreenfire,
		OpenPinatas,
		DaysPlayed,
		Pets,
		Characters,
		Level,
		Facebook,
		Twitter,
		Rate,
		CheckedCredits,
		PowerupSlots,
		GetPremiumPet,
		UnlockedColors
	}

	/// <summary>
	/// For kills, the enemy type counted; for the other values, the condition the run must meet: the
	/// character (sin) played, no shield lost, no saveme taken.
	/// </summary>
	public enum Specific
	{
		None,
		Demon,
		Elemental,
		Succubus,
		Gargoyle,
		GreedorEnvy,
		SlothorPride,
		GluttonyorLust,
		NoShield,
		NoSavemes,
		Wrath,
		Greed,
		Envy,
		Lust,
		Sloth,
		Pride,
		Gluttony
	}

	public const int maxLevel = 10;

	// Completed missions needed for each level.
	private const int missionsPerLevel = 3;

	// Missions open at a time.
	private const int openMax = 3;

	/// <summary>
	/// The missions, in the order they are given: three a level, maxLevel levels.
	/// </summary>
	private static Mission[] missions;

	private static PrefIntArray progress;

	/// <summary>
	/// Counts shares made; kept for the run only.
	/// </summary>
	public static int extraShares = 0;

	public static Session currentSession;

	/// <summary>
	/// The missions open when the session began; the results screen shows what the run did to them.
	/// </summary>
	public static Mission[] sessionMissions;

	// A run is added to missions and statistics once.
	private static bool sessionDone;

	static MissionManagement()
	{
		PrefIntArray pref = new PrefIntArray("mprogress", Pref.MergeType.Greater, 0, MissionManagement.maxLevel * MissionManagement.missionsPerLevel, false);
		pref.merge = Pref.MergeType.Greater;
		MissionManagement.progress = (SaveCentral.Register(pref) as PrefIntArray);
		MissionManagement.missions = new Mission[]
		{
			MissionManagement.Make(0, Values.Metros, Specific.None, 500),
			MissionManagement.Make(1, Values.Souls, Specific.None, 100),
			MissionManagement.Make(2, Values.Kills, Specific.None, 10),

			MissionManagement.Make(3, Values.LifetimeGames, Specific.None, 5),
			MissionManagement.Make(4, Values.Points, Specific.None, 5000),
			MissionManagement.Make(5, Values.LifetimeDestroys, Specific.None, 50),

			MissionManagement.Make(6, Values.Kills, Specific.Demon, 5),
			MissionManagement.Make(7, Values.Metros, Specific.NoSavemes, 1000),
			MissionManagement.Make(8, Values.LifetimePowerups, Specific.None, 5),

			MissionManagement.Make(9, Values.Feathers, Specific.None, 3),
			MissionManagement.Make(10, Values.OpenPortal, Specific.None, 1),
			MissionManagement.Make(11, Values.LifetimePinatas, Specific.None, 1),

			MissionManagement.Make(12, Values.Points, Specific.None, 20000),
			MissionManagement.Make(13, Values.Kills, Specific.Elemental, 5),
			MissionManagement.Make(14, Values.LifetimeMetros, Specific.None, 10000),

			MissionManagement.Make(15, Values.Souls, Specific.None, 500),
			MissionManagement.Make(16, Values.Metros, Specific.GreedorEnvy, 2000),
			MissionManagement.Make(17, Values.Kills, Specific.Succubus, 5),

			MissionManagement.Make(18, Values.LifetimeKills, Specific.None, 500),
			MissionManagement.Make(19, Values.Metros, Specific.NoShield, 2500),
			MissionManagement.Make(20, Values.Kills, Specific.Gargoyle, 3),

			MissionManagement.Make(21, Values.Points, Specific.SlothorPride, 50000),
			MissionManagement.Make(22, Values.LifetimeSouls, Specific.None, 20000),
			MissionManagement.Make(23, Values.GreenFire, Specific.None, 1),

			MissionManagement.Make(24, Values.Metros, Specific.GluttonyorLust, 4000),
			MissionManagement.Make(25, Values.Feathers, Specific.None, 10),
			MissionManagement.Make(26, Values.OpenPortal, Specific.None, 3),

			MissionManagement.Make(27, Values.Points, Specific.NoSavemes, 100000),
			MissionManagement.Make(28, Values.LifetimeFeathers, Specific.None, 100),
			MissionManagement.Make(29, Values.Metros, Specific.None, 5000)
		};
		MissionManagement.StartGame();
	}

	/// <summary>
	/// A mission of the table with its stored progress.
	/// </summary>
	private static Mission Make(int _id, Values _value, Specific _specific, int _goal)
	{
		return new Mission(_id, _value, _specific, _goal, MissionManagement.progress.prefs[_id].content);
	}

	/// <summary>
	/// Reads the missions again from the stored progress, after a cloud merge.
	/// </summary>
	public static void Reload()
	{
		for (int i = 0; i < MissionManagement.missions.Length; i++)
		{
			MissionManagement.missions[i].Reload(MissionManagement.progress.prefs[i].content);
		}
		MissionManagement.sessionMissions = MissionManagement.GetCurrent();
	}

	/// <summary>
	/// Counts an event of the run being played.
	/// </summary>
	public static void MEvent(Session.Events _event, int _value)
	{
		MissionManagement.currentSession.Add(_event, _value);
	}

	/// <summary>
	/// Starts a new session with the missions open now.
	/// </summary>
	public static void StartGame()
	{
		MissionManagement.currentSession = new Session();
		MissionManagement.sessionMissions = MissionManagement.GetCurrent();
		MissionManagement.sessionDone = false;
	}

	/// <summary>
	/// Adds the run just ended to the session missions, the daily mission and the statistics, and
	/// stores the progress. For the run code to call when a run ends, before the results are shown.
	/// </summary>
	public static void EndGame()
	{
		if (MissionManagement.sessionDone)
		{
			return;
		}
		MissionManagement.sessionDone = true;
		Session session = MissionManagement.currentSession;
		for (int i = 0; i < MissionManagement.sessionMissions.Length; i++)
		{
			MissionManagement.sessionMissions[i].ProcessSafe(session, false);
		}
		for (int i = 0; i < MissionManagement.missions.Length; i++)
		{
			// A cloud merge may have stored more since the missions were read.
			PrefInt pref = MissionManagement.progress.prefs[i];
			pref.SetValue(Mathf.Max(pref.content, MissionManagement.missions[i].GetStoredProgress()), false);
		}
		DailyMission.EndGame(session);
		Achievements.EndGame(session);
	}

	/// <summary>
	/// This run's amount of a value, or 0 when the run does not meet the specific's condition.
	/// </summary>
	public static int GetRunValue(Session _session, Values _value, Specific _specific)
	{
		if (_session == null || !MissionManagement.MeetsCondition(_session, _specific))
		{
			return 0;
		}
		switch (_value)
		{
		case Values.Points:
			return _session.points;
		case Values.Metros:
		case Values.LifetimeMetros:
			return Mathf.FloorToInt(_session.metros);
		case Values.Souls:
		case Values.LifetimeSouls:
			return _session.souls;
		case Values.Feathers:
		case Values.LifetimeFeathers:
			return _session.feathers;
		case Values.Kills:
		case Values.LifetimeKills:
			if (_specific >= Specific.Demon && _specific <= Specific.Gargoyle)
			{
				return _session.kills[_specific - Specific.Demon];
			}
			return _session.events[(int)Session.Events.KillEnemy];
		case Values.OpenPortal:
			return _session.portals;
		case Values.GreenFire:
		case Values.LifetimeGreenfire:
			return _session.greenFire ? 1 : 0;
		case Values.LifetimeGames:
			return 1;
		case Values.LifetimeDestroys:
			return _session.events[(int)Session.Events.KillBrick];
		case Values.LifetimePowerups:
			return _session.events[(int)Session.Events.PickPowerup];
		case Values.LifetimePinatas:
			return _session.events[(int)Session.Events.PickPinata];
		case Values.LifetimeSavemes:
			return _session.savemes;
		}
		return 0;
	}

	/// <summary>
	/// Sins are the characters 0 to 6: Wrath, Greed, Envy, Lust, Sloth, Pride, Gluttony.
	/// </summary>
	private static bool MeetsCondition(Session _session, Specific _specific)
	{
		int c = _session.character;
		switch (_specific)
		{
		case Specific.NoShield:
			return !_session.shieldLost;
		case Specific.NoSavemes:
			return _session.savemes == 0;
		case Specific.Wrath:
			return c == 0;
		case Specific.Greed:
			return c == 1;
		case Specific.Envy:
			return c == 2;
		case Specific.Lust:
			return c == 3;
		case Specific.Sloth:
			return c == 4;
		case Specific.Pride:
			return c == 5;
		case Specific.Gluttony:
			return c == 6;
		case Specific.GreedorEnvy:
			return c == 1 || c == 2;
		case Specific.SlothorPride:
			return c == 4 || c == 5;
		case Specific.GluttonyorLust:
			return c == 6 || c == 3;
		}
		return true;
	}

	/// <summary>
	/// The first open missions in table order, at most three; the same objects each time.
	/// </summary>
	public static Mission[] GetCurrent()
	{
		List<Mission> open = new List<Mission>();
		for (int i = 0; i < MissionManagement.missions.Length && open.Count < MissionManagement.openMax; i++)
		{
			if (!MissionManagement.missions[i].completed)
			{
				open.Add(MissionManagement.missions[i]);
			}
		}
		return open.ToArray();
	}

	public static Mission[] GetComplete()
	{
		List<Mission> complete = new List<Mission>();
		for (int i = 0; i < MissionManagement.missions.Length; i++)
		{
			if (MissionManagement.missions[i].completed)
			{
				complete.Add(MissionManagement.missions[i]);
			}
		}
		return complete.ToArray();
	}

	public static int GetLevel()
	{
		return MissionManagement.GetLevel(MissionManagement.GetComplete().Length);
	}

	public static int GetLevel(int _completed)
	{
		return Mathf.Min(MissionManagement.maxLevel, _completed / MissionManagement.missionsPerLevel);
	}

	public static float GetLevelProgress()
	{
		return MissionManagement.GetLevelProgress(MissionManagement.GetComplete().Length);
	}

	/// <summary>
	/// Share of the next level done, 0 to 1; full at the top level.
	/// </summary>
	public static float GetLevelProgress(int _completed)
	{
		if (MissionManagement.GetLevel(_completed) >= MissionManagement.maxLevel)
		{
			return 1f;
		}
		return (float)(_completed % MissionManagement.missionsPerLevel) / (float)MissionManagement.missionsPerLevel;
	}

	public static string GetLevelText()
	{
		return MissionManagement.GetLevelText(MissionManagement.GetLevel());
	}

	/// <summary>
	/// The level number, or the text for the top level.
	/// </summary>
	public static string GetLevelText(int _level)
	{
		return (_level == MissionManagement.maxLevel) ? Localization.GetText(71, false) : _level.ToString();
	}
}
