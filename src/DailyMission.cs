/// <summary>
/// The mission of the day and its reward. Each calendar day takes the next entry of the table; the
/// day is kept under "dm_day", the progress under "dm_progress" and whether the reward was paid
/// under "dm_paid".
/// </summary>
public class DailyMission
{
	public enum RewardTypes
	{
		Coins,
		Runes,
		Pinatas
	}

	public struct Reward
	{
		public int quantity;
		public RewardTypes type;
	}

	public Mission mission;

	public Reward reward;

	/// <summary>
	/// Today's mission; it stays once done, so the pause screen shows it complete.
	/// </summary>
	public static Mission currentMission;

	private static DailyMission current;

	private static int currentDay = -1;

	private static PrefInt day;

	private static PrefInt progress;

	private static PrefInt paid;

	// Ids of daily missions start here, apart from the mission list.
	private const int firstId = 1000;

	// Entries of the table in Make.
	private const int tableLength = 7;

	private DailyMission(int _id, MissionManagement.Values _value, MissionManagement.Specific _specific, int _goal, RewardTypes _type, int _quantity, int _progress)
	{
		this.mission = new Mission(DailyMission.firstId + _id, _value, _specific, _goal, _progress);
		this.reward = new Reward { quantity = _quantity, type = _type };
	}

	/// <summary>
	/// The daily missions, one a day in turn, with the progress made on it.
	/// </summary>
	private static DailyMission Make(int _index, int _progress)
	{
		switch (_index)
		{
		case 0:
			return new DailyMission(0, MissionManagement.Values.Metros, MissionManagement.Specific.None, 1500, RewardTypes.Coins, 1000, _progress);
		case 1:
			return new DailyMission(1, MissionManagement.Values.Kills, MissionManagement.Specific.None, 20, RewardTypes.Coins, 1000, _progress);
		case 2:
			return new DailyMission(2, MissionManagement.Values.LifetimeDestroys, MissionManagement.Specific.None, 100, RewardTypes.Runes, 5, _progress);
		case 3:
			return new DailyMission(3, MissionManagement.Values.Souls, MissionManagement.Specific.None, 300, RewardTypes.Coins, 1500, _progress);
		case 4:
			return new DailyMission(4, MissionManagement.Values.LifetimePowerups, MissionManagement.Specific.None, 10, RewardTypes.Pinatas, 1, _progress);
		case 5:
			return new DailyMission(5, MissionManagement.Values.Points, MissionManagement.Specific.None, 25000, RewardTypes.Runes, 5, _progress);
		default:
			return new DailyMission(6, MissionManagement.Values.LifetimeMetros, MissionManagement.Specific.None, 5000, RewardTypes.Pinatas, 2, _progress);
		}
	}

	static DailyMission()
	{
		DailyMission.day = (SaveCentral.Register(new PrefInt("dm_day", Pref.MergeType.Local, -1, false)) as PrefInt);
		DailyMission.progress = (SaveCentral.Register(new PrefInt("dm_progress", Pref.MergeType.Local, 0, false)) as PrefInt);
		DailyMission.paid = (SaveCentral.Register(new PrefInt("dm_paid", Pref.MergeType.Local, 0, false)) as PrefInt);
		DailyMission.CheckDay();
	}

	/// <summary>
	/// On a new day, starts that day's mission from nothing.
	/// </summary>
	public static void CheckDay()
	{
		int today = DailyRewardStats.GetToday();
		if (DailyMission.day.content != today)
		{
			DailyMission.day.SetValue(today, false);
			DailyMission.progress.SetValue(0, false);
			DailyMission.paid.SetValue(0, false);
		}
		if (DailyMission.current == null || DailyMission.currentDay != today)
		{
			DailyMission.currentDay = today;
			DailyMission.current = DailyMission.Make(today % DailyMission.tableLength, DailyMission.progress.content);
			DailyMission.currentMission = DailyMission.current.mission;
		}
	}

	public static DailyMission GetDailyMission()
	{
		return DailyMission.current;
	}

	/// <summary>
	/// Adds the run just ended to today's mission and stores its progress.
	/// </summary>
	public static void EndGame(Session _session)
	{
		if (DailyMission.currentMission == null)
		{
			return;
		}
		DailyMission.currentMission.ProcessSafe(_session, false);
		DailyMission.progress.SetValue(DailyMission.currentMission.GetStoredProgress(), false);
	}

	/// <summary>
	/// True while today's mission is done and its reward not yet paid.
	/// </summary>
	public static bool RewardPending()
	{
		return DailyMission.currentMission != null && DailyMission.currentMission.completed && DailyMission.paid.content == 0;
	}

	/// <summary>
	/// Pays today's reward once the mission is done; false when there is nothing to pay.
	/// </summary>
	public static bool Collect()
	{
		if (!DailyMission.RewardPending())
		{
			return false;
		}
		DailyMission.paid.SetValue(1, false);
		Reward r = DailyMission.current.reward;
		switch (r.type)
		{
		case RewardTypes.Coins:
			Stats.AddSouls(r.quantity);
			break;
		case RewardTypes.Runes:
			Stats.AddFeathers(r.quantity);
			break;
		case RewardTypes.Pinatas:
			Stats.AddPinata(r.quantity, true);
			break;
		}
		return true;
	}
}
