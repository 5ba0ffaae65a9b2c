using System;
using System.Collections.Generic;

/// <summary>
/// Stored statistics read by missions, achievements and the statistics screen, and the list of
/// achievements that unlock pets. Each stored value is a pref "ach_" + value name, plus "_" + the
/// specific when it is not None: lifetime counters add up across devices, single-run records keep
/// the highest. Other values are read from the classes that own them.
/// </summary>
public static class Achievements
{
	// Lifetime counters: every device adds its own part.
	private static readonly MissionManagement.Values[] counters = new MissionManagement.Values[]
	{
		MissionManagement.Values.LifetimeGames,
		MissionManagement.Values.LifetimeMetros,
		MissionManagement.Values.LifetimeSouls,
		MissionManagement.Values.LifetimeFeathers,
		MissionManagement.Values.LifetimeKills,
		MissionManagement.Values.LifetimeDestroys,
		MissionManagement.Values.LifetimePowerups,
		MissionManagement.Values.LifetimePinatas,
		MissionManagement.Values.LifetimeSavemes,
		MissionManagement.Values.LifetimeGreenfire,
		MissionManagement.Values.OpenPinatas,
		MissionManagement.Values.DaysPlayed
	};

	// Single-run records: the best run on any device.
	private static readonly MissionManagement.Values[] records = new MissionManagement.Values[]
	{
		MissionManagement.Values.Points,
		MissionManagement.Values.Metros,
		MissionManagement.Values.OpenPortal,
		MissionManagement.Values.Souls,
		MissionManagement.Values.Feathers,
		MissionManagement.Values.Kills,
		MissionManagement.Values.GreenFire
	};

	// Specifics kept apart besides the total: kills per enemy type, points without savemes.
	private static readonly MissionManagement.Specific[] killTypes = new MissionManagement.Specific[]
	{
		MissionManagement.Specific.Demon,
		MissionManagement.Specific.Elemental,
		MissionManagement.Specific.Succubus,
		MissionManagement.Specific.Gargoyle
	};

	// Colours counted once the colour pack is owned (the game-service goal asks for 24).
	private const int allColorsCount = 24;

	private static Achievement[] m_achievements;

	private static Dictionary<string, PrefInt> prefs = new Dictionary<string, PrefInt>();

	private static PrefInt lastDay;

	/// <summary>
	/// Registers every stored value at once, so a cloud merge finds them all.
	/// </summary>
	static Achievements()
	{
		foreach (MissionManagement.Values v in Achievements.counters)
		{
			Achievements.GetPref(v, MissionManagement.Specific.None);
		}
		foreach (MissionManagement.Specific s in Achievements.killTypes)
		{
			Achievements.GetPref(MissionManagement.Values.LifetimeKills, s);
		}
		foreach (MissionManagement.Values v in Achievements.records)
		{
			Achievements.GetPref(v, MissionManagement.Specific.None);
		}
		Achievements.GetPref(MissionManagement.Values.Points, MissionManagement.Specific.NoSavemes);
		Achievements.lastDay = (SaveCentral.Register(new PrefInt("ach_lastday", Pref.MergeType.Greater, 0, false)) as PrefInt);
	}

	/// <summary>
	/// Achievements by index, as PetProductInfo.achievement names them; 0 means none, so the first
	/// entry is empty. Built on first use, once prefs and pets can be read, since each Achievement
	/// reads its value when made.
	/// </summary>
	public static Achievement[] achievements
	{
		get
		{
			if (Achievements.m_achievements == null)
			{
				Achievements.m_achievements = new Achievement[]
				{
					null,
					new Achievement(1, MissionManagement.Values.LifetimeGames, MissionManagement.Specific.None, 50),
					new Achievement(2, MissionManagement.Values.LifetimeSavemes, MissionManagement.Specific.None, 5),
					new Achievement(3, MissionManagement.Values.Pets, MissionManagement.Specific.None, 7),
					new Achievement(4, MissionManagement.Values.Metros, MissionManagement.Specific.None, 5000),
					new Achievement(5, MissionManagement.Values.Facebook, MissionManagement.Specific.None, 1),
					new Achievement(6, MissionManagement.Values.Twitter, MissionManagement.Specific.None, 1),
					new Achievement(7, MissionManagement.Values.Rate, MissionManagement.Specific.None, 1),
					new Achievement(8, MissionManagement.Values.Level, MissionManagement.Specific.None, 5),
					new Achievement(9, MissionManagement.Values.LifetimeMetros, MissionManagement.Specific.None, 25000),
					new Achievement(10, MissionManagement.Values.LifetimeDestroys, MissionManagement.Specific.None, 1000),
					new Achievement(11, MissionManagement.Values.LifetimeKills, MissionManagement.Specific.None, 250),
					new Achievement(12, MissionManagement.Values.LifetimePowerups, MissionManagement.Specific.None, 100),
					new Achievement(13, MissionManagement.Values.LifetimeSouls, MissionManagement.Specific.None, 100000),
					new Achievement(14, MissionManagement.Values.LifetimeFeathers, MissionManagement.Specific.None, 100),
					new Achievement(15, MissionManagement.Values.LifetimePinatas, MissionManagement.Specific.None, 10),
					new Achievement(16, MissionManagement.Values.LifetimeGreenfire, MissionManagement.Specific.None, 10),
					new Achievement(17, MissionManagement.Values.GetPremiumPet, MissionManagement.Specific.None, 1),
					new Achievement(18, MissionManagement.Values.PowerupSlots, MissionManagement.Specific.None, 2),
					new Achievement(19, MissionManagement.Values.CheckedCredits, MissionManagement.Specific.None, 1),
					new Achievement(20, MissionManagement.Values.DaysPlayed, MissionManagement.Specific.None, 7)
				};
			}
			return Achievements.m_achievements;
		}
	}

	private static string GetKey(MissionManagement.Values _value, MissionManagement.Specific _specific)
	{
		return "ach_" + _value.ToString() + (_specific == MissionManagement.Specific.None ? string.Empty : "_" + _specific.ToString());
	}

	private static PrefInt GetPref(MissionManagement.Values _value, MissionManagement.Specific _specific)
	{
		string key = Achievements.GetKey(_value, _specific);
		PrefInt pref;
		if (!Achievements.prefs.TryGetValue(key, out pref))
		{
			// Counters add up across devices; records and the day stamp keep the highest.
			Pref.MergeType merge = (Array.IndexOf(Achievements.counters, _value) >= 0) ? Pref.MergeType.Incremental : Pref.MergeType.Greater;
			pref = (SaveCentral.Register(new PrefInt(key, merge, 0, false)) as PrefInt);
			Achievements.prefs[key] = pref;
		}
		return pref;
	}

	private static bool IsStored(MissionManagement.Values _value, MissionManagement.Specific _specific)
	{
		if (_specific == MissionManagement.Specific.None)
		{
			return Array.IndexOf(Achievements.counters, _value) >= 0 || Array.IndexOf(Achievements.records, _value) >= 0;
		}
		if (_value == MissionManagement.Values.LifetimeKills)
		{
			return Array.IndexOf(Achievements.killTypes, _specific) >= 0;
		}
		return _value == MissionManagement.Values.Points && _specific == MissionManagement.Specific.NoSavemes;
	}

	public static int GetValue(MissionManagement.Values _value, MissionManagement.Specific _specific = MissionManagement.Specific.None)
	{
		switch (_value)
		{
		case MissionManagement.Values.Pets:
			return PetStats.GetPetCount();
		case MissionManagement.Values.Characters:
			return Stats.UnlockedCharacterCount();
		case MissionManagement.Values.Level:
			return MissionManagement.GetLevel();
		case MissionManagement.Values.Facebook:
			return Stats.doneFacebook ? 1 : 0;
		case MissionManagement.Values.Twitter:
			return Stats.doneTwitter ? 1 : 0;
		case MissionManagement.Values.Rate:
			return Stats.alreadyRated ? 1 : 0;
		case MissionManagement.Values.CheckedCredits:
			return Stats.checkedCredits ? 1 : 0;
		case MissionManagement.Values.PowerupSlots:
			return (BoostsStats.slotExtra.content ? 1 : 0) + (BoostsStats.slotExtra2.content ? 1 : 0);
		case MissionManagement.Values.GetPremiumPet:
			return Achievements.PremiumPets();
		case MissionManagement.Values.UnlockedColors:
			return Stats.allColors ? Achievements.allColorsCount : 0;
		}
		if (!Achievements.IsStored(_value, _specific))
		{
			return 0;
		}
		return Achievements.GetPref(_value, _specific).content;
	}

	private static int PremiumPets()
	{
		int count = 0;
		for (int i = 0; i < PetStats.petNum; i++)
		{
			if (PetStats.PetAvailable(i) && PetStats.GetProductInfo(i).iap)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Adds to a lifetime counter; the bool defers the write until prefs are saved.
	/// </summary>
	public static void StackInst(int _amount, MissionManagement.Values _value, bool _deferred)
	{
		Achievements.Stack(_amount, _value, MissionManagement.Specific.None, _deferred);
	}

	private static void Stack(int _amount, MissionManagement.Values _value, MissionManagement.Specific _specific, bool _deferred)
	{
		if (_amount == 0 || !Achievements.IsStored(_value, _specific))
		{
			return;
		}
		PrefInt pref = Achievements.GetPref(_value, _specific);
		pref.SetValue(pref.content + _amount, _deferred);
	}

	private static void Record(int _amount, MissionManagement.Values _value, MissionManagement.Specific _specific)
	{
		PrefInt pref = Achievements.GetPref(_value, _specific);
		if (_amount > pref.content)
		{
			pref.SetValue(_amount, false);
		}
	}

	/// <summary>
	/// Adds a finished run to the counters and records, then re-checks every achievement. Souls and
	/// feathers are already counted as they are added to the purse (Stats.AddSouls/AddFeathers).
	/// </summary>
	public static void EndGame(Session _session)
	{
		foreach (MissionManagement.Values v in Achievements.counters)
		{
			if (v != MissionManagement.Values.LifetimeSouls && v != MissionManagement.Values.LifetimeFeathers && v != MissionManagement.Values.OpenPinatas && v != MissionManagement.Values.DaysPlayed)
			{
				Achievements.Stack(MissionManagement.GetRunValue(_session, v, MissionManagement.Specific.None), v, MissionManagement.Specific.None, false);
			}
		}
		foreach (MissionManagement.Specific s in Achievements.killTypes)
		{
			Achievements.Stack(MissionManagement.GetRunValue(_session, MissionManagement.Values.LifetimeKills, s), MissionManagement.Values.LifetimeKills, s, false);
		}
		foreach (MissionManagement.Values v in Achievements.records)
		{
			Achievements.Record(MissionManagement.GetRunValue(_session, v, MissionManagement.Specific.None), v, MissionManagement.Specific.None);
		}
		Achievements.Record(MissionManagement.GetRunValue(_session, MissionManagement.Values.Points, MissionManagement.Specific.NoSavemes), MissionManagement.Values.Points, MissionManagement.Specific.NoSavemes);
		foreach (MissionManagement.Values v in Enum.GetValues(typeof(MissionManagement.Values)))
		{
			Achievements.CheckAnnounce(v);
		}
	}

	/// <summary>
	/// Re-checks the achievements of one value: a met one unlocks the pet that names it.
	/// </summary>
	public static void CheckAnnounce(MissionManagement.Values _value)
	{
		Achievement[] all = Achievements.achievements;
		for (int i = 1; i < all.Length; i++)
		{
			if (all[i].value != _value)
			{
				continue;
			}
			// A met goal whose pet is still missing unlocks it, also when it was met before this
			// check began.
			if (all[i].GetCompleted())
			{
				for (int p = 0; p < PetStats.petNum; p++)
				{
					if (PetStats.GetProductInfo(p).achievement == i && !PetStats.PetAvailable(p))
					{
						PetStats.announcePet = p;
						PetStats.OpenEgg(p);
						PetStats.announcePetNew = true;
					}
				}
			}
			all[i].PreCheck();
		}
	}

	/// <summary>
	/// Counts a new day played the first time the game starts on a later day.
	/// </summary>
	public static void CheckDay()
	{
		int today = DailyRewardStats.GetToday();
		if (today > Achievements.lastDay.content)
		{
			Achievements.lastDay.SetValue(today, false);
			Achievements.StackInst(1, MissionManagement.Values.DaysPlayed, false);
			Achievements.CheckAnnounce(MissionManagement.Values.DaysPlayed);
		}
	}
}
