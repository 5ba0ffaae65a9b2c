using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static access to the pets: ownership, the selected pet, levels, the timed reward each owned pet
/// brings, the store data and the skills the pets use in a run. State is held as prefs through
/// SaveCentral; the designer data is the table at the end of the class.
/// </summary>
public static class PetStats
{
	/// <summary>
	/// What the pet screen needs to sell a pet. achievement indexes Achievements.achievements, 0 for
	/// none; a price of 0 means the pet is not sold for that currency.
	/// </summary>
	public class PetProductInfo
	{
		public int achievement;
		public bool iap;
		public Purchases.Products prProduct = Purchases.Products.Unknown;
		public Product product;
		public int soulPrice;
		public int runePrice;
		public string spText;
	}

	/// <summary>
	/// The value is the index into StoreGeneral.hudPetSkills, so the first ones follow the icon rows
	/// of the pet screen.
	/// </summary>
	public enum PetSkills
	{
		ExtraStars = 0,
		ExtraRune = 1,
		ShieldRegen = 2,
		Shield = 3,
		SpecialFever = 4,
		Thunder = 5,
		Wings = 6,
		Magnetism = 7,
		FinalDash = 8,
		StartDash = 9,
		Lucky = 10,
		ExtraPoints = 11,
		NoGreenFire = 12,
		Presents = 13,
		SpreadLove = 14,
		Polymorph = 15,
		TurnStars = 16,
		Clouds = 17,
		Sweets = 18,
		Hallomorph = 19,
		TurnHearts = 20,
		TurnCookies = 21,
		Naishys = 22,
		Dsimphony = 23,
		KillEnemies = 24
	}

	/// <summary>
	/// Pets by name, for the callers that name one; the value is the pet id.
	/// </summary>
	public enum PetEnum
	{
		Sparkle = 1,
		Dragon = 12,
		Cow = 18,
		Tiger = 21,
		Dino = 22,
		Gift = 23,
		Teddy = 29,
		Hop = 31,
		Fan = 35,
		Bird = 36,
		Clover = 46
	}

	public struct PetReward
	{
		public int souls;
		public int feathers;
		public int pinatas;
		/// <summary>
		/// Seconds between two collections; 0 means the pet brings nothing.
		/// </summary>
		public int time;
	}

	public struct PetCost
	{
		public int souls;
		public int feathers;
	}

	public struct PetSkillInfo
	{
		public PetSkills skill;
		public float value;
	}

	public const int petNum = 50;

	/// <summary>
	/// The pet the pet screen centres (and shines when announcePetNew) the next time it is built;
	/// -1 for none. Set by whoever grants a pet, consumed by PetSection.Make.
	/// </summary>
	public static int announcePet = -1;

	public static bool announcePetNew = false;

	private static PrefIntArray m_owned;

	private static PrefIntArray m_levels;

	private static PrefIntArray m_times;

	private static PrefInt m_selected;

	private static List<int> m_ingamePets = new List<int>();

	/// <summary>
	/// Registers the pet prefs with SaveCentral on first use, so a cloud merge finds them: owned (1)
	/// and level of every pet, the time each pet's reward clock started, the selected pet.
	/// </summary>
	static PetStats()
	{
		PetStats.m_owned = (SaveCentral.Register(PetStats.NewIntArray("pet", Pref.MergeType.Greater, 0)) as PrefIntArray);
		PetStats.m_levels = (SaveCentral.Register(PetStats.NewIntArray("petlevel", Pref.MergeType.Greater, 0)) as PrefIntArray);
		PetStats.m_times = (SaveCentral.Register(PetStats.NewIntArray("pettime", Pref.MergeType.Greater, 0)) as PrefIntArray);
		PetStats.m_selected = (SaveCentral.Register(new PrefInt("selectedPet", Pref.MergeType.Local, -1, false)) as PrefInt);
	}

	private static PrefIntArray NewIntArray(string _key, Pref.MergeType _merge, int _default)
	{
		PrefIntArray pref = new PrefIntArray(_key, _merge, _default, PetStats.petNum, false);
		pref.merge = _merge;
		return pref;
	}

	/// <summary>
	/// The selected pet, -1 for none. Only the empty choice or an owned pet is ever set (PetSection).
	/// </summary>
	public static int pet
	{
		get
		{
			return PetStats.m_selected.content;
		}
		set
		{
			PetStats.m_selected.SetValue(value, false);
		}
	}

	/// <summary>
	/// The pets of the current run. Entries whose pet is no longer in play (Pet.Restart clears
	/// Pet.pets at each run start and end) are dropped, so a run never sees the pets of the last.
	/// </summary>
	public static List<int> ingamePets
	{
		get
		{
			for (int i = PetStats.m_ingamePets.Count - 1; i >= 0; i--)
			{
				if (!PetStats.InPlay(PetStats.m_ingamePets[i]))
				{
					PetStats.m_ingamePets.RemoveAt(i);
				}
			}
			return PetStats.m_ingamePets;
		}
	}

	private static bool InPlay(int _pet)
	{
		foreach (Pet p in Pet.pets)
		{
			if (p != null && p.pIndex == _pet)
			{
				return true;
			}
		}
		return false;
	}

	public static void AddIngamePet(int _pet)
	{
		List<int> pets = PetStats.ingamePets;
		if (!pets.Contains(_pet))
		{
			pets.Add(_pet);
		}
	}

	// ---------------------------------------------------------------- ownership and acquisition

	public static bool PetAvailable(int _pet)
	{
		if (_pet < 0 || _pet >= PetStats.petNum)
		{
			return false;
		}
		return PetStats.m_owned.prefs[_pet].content > 0;
	}

	/// <summary>
	/// Owned pet ids in ascending order.
	/// </summary>
	public static int[] GetAvailablePets()
	{
		List<int> owned = new List<int>();
		for (int i = 0; i < PetStats.petNum; i++)
		{
			if (PetStats.PetAvailable(i))
			{
				owned.Add(i);
			}
		}
		return owned.ToArray();
	}

	public static int GetPetCount()
	{
		return PetStats.GetAvailablePets().Length;
	}

	/// <summary>
	/// The league pets: the ones piñata eggs hold.
	/// </summary>
	public static IEnumerable<int> GetPinataPets()
	{
		List<int> pets = new List<int>();
		for (int i = 0; i < PetStats.petNum; i++)
		{
			if (PetStats.table[i].league)
			{
				pets.Add(i);
			}
		}
		return pets;
	}

	public static PetProductInfo GetProductInfo(int _pet)
	{
		PetProductInfo info = new PetProductInfo();
		if (_pet < 0 || _pet >= PetStats.petNum)
		{
			return info;
		}
		PetData d = PetStats.table[_pet];
		info.achievement = d.achievement;
		info.soulPrice = d.soulPrice;
		info.runePrice = d.runePrice;
		if (d.product != Purchases.Products.Unknown)
		{
			info.iap = true;
			info.prProduct = d.product;
			if (Purchases.products != null && Purchases.products.ContainsKey(d.product))
			{
				info.product = Purchases.products[d.product];
			}
		}
		if (d.rewardLevel > 0)
		{
			info.spText = Localization.GetText(PetStats.textLevelPet).Replace("{0}", d.rewardLevel.ToString());
		}
		return info;
	}

	/// <summary>
	/// Buys a pet with souls when it has a soul price the player can pay, otherwise with feathers
	/// when it has a feather price the player can pay. False when neither applies or the pet is
	/// already owned.
	/// </summary>
	public static bool BuyPet(int _pet)
	{
		if (_pet < 0 || _pet >= PetStats.petNum || PetStats.PetAvailable(_pet))
		{
			return false;
		}
		PetData d = PetStats.table[_pet];
		if (d.soulPrice > 0 && Stats.souls >= d.soulPrice)
		{
			Stats.AddSouls(-d.soulPrice);
		}
		else if (d.runePrice > 0 && Stats.feathers >= d.runePrice)
		{
			Stats.AddFeathers(-d.runePrice);
		}
		else
		{
			return false;
		}
		PetStats.Grant(_pet);
		return true;
	}

	/// <summary>
	/// Grants a pet paid for with money, given by a promo code or by a follow.
	/// </summary>
	public static void PurchaseEgg(int _pet)
	{
		if (PetStats.Grant(_pet))
		{
			Achievements.CheckAnnounce(MissionManagement.Values.GetPremiumPet);
		}
	}

	/// <summary>
	/// Grants a pet won in play: a level reward, an achievement, a piñata egg or an event day.
	/// </summary>
	public static void OpenEgg(int _pet)
	{
		PetStats.Grant(_pet);
	}

	/// <summary>
	/// Marks the pet owned and starts its reward clock. An owned pet is left as it is. False when
	/// nothing was granted.
	/// </summary>
	private static bool Grant(int _pet)
	{
		if (_pet < 0 || _pet >= PetStats.petNum || PetStats.PetAvailable(_pet))
		{
			return false;
		}
		PetStats.m_owned.prefs[_pet].SetValue(1, false);
		PetStats.m_times.prefs[_pet].SetValue(PetStats.NowSeconds(), false);
		// Read by the rate prompt after the results screen.
		Results.didGetPet = true;
		RateMePopup.newPet = true;
		Achievements.CheckAnnounce(MissionManagement.Values.Pets);
		return true;
	}

	// ---------------------------------------------------------------- texts and skills

	public static string GetName(int _pet)
	{
		if (_pet < 0 || _pet >= PetStats.petNum)
		{
			return string.Empty;
		}
		return Localization.GetText(PetStats.textNames + _pet);
	}

	/// <summary>
	/// What the pet brings over time, with the amounts of its current level; empty for a pet that
	/// brings nothing.
	/// </summary>
	public static string GetFarmText(int _pet)
	{
		PetReward r = PetStats.GetReward(_pet);
		if (r.time <= 0)
		{
			return string.Empty;
		}
		int id = PetStats.textFarmStars;
		int second = 0;
		if (r.pinatas > 0)
		{
			id = PetStats.textFarmPinatas;
			second = r.pinatas;
		}
		else if (r.feathers > 0)
		{
			id = PetStats.textFarmRunes;
			second = r.feathers;
		}
		string text = Localization.GetText(id);
		text = text.Replace("{0}", (r.time / 3600).ToString());
		text = text.Replace("{1}", r.souls.ToString());
		text = text.Replace("{2}", second.ToString());
		return text;
	}

	/// <summary>
	/// Text of the pet's first in-game skill, or of its second one when _second is set; empty when
	/// there is none.
	/// </summary>
	public static string GetSkillText(int _pet, bool _second)
	{
		PetSkillInfo[] skills = PetStats.GetIngameSkills(_pet);
		int index = _second ? 1 : 0;
		if (index >= skills.Length)
		{
			return string.Empty;
		}
		PetSkillInfo s = skills[index];
		string value = PetStats.IsChance(s.skill) ? Mathf.RoundToInt(s.value * 100f).ToString() : s.value.ToString();
		return Localization.GetText(PetStats.textSkills + (int)s.skill).Replace("{0}", value);
	}

	/// <summary>
	/// The pet's in-game skills (none, one or two) with their strength.
	/// </summary>
	public static PetSkillInfo[] GetIngameSkills(int _pet)
	{
		if (_pet < 0 || _pet >= PetStats.petNum)
		{
			return new PetSkillInfo[0];
		}
		PetSkills[] skills = PetStats.table[_pet].skills;
		PetSkillInfo[] result = new PetSkillInfo[skills.Length];
		for (int i = 0; i < skills.Length; i++)
		{
			result[i].skill = skills[i];
			result[i].value = PetStats.skillValues[(int)skills[i]];
		}
		return result;
	}

	/// <summary>
	/// -2 asks about the pets of this run.
	/// </summary>
	public static bool HasSkill(int _pet, PetSkills _skill)
	{
		if (_pet == -2)
		{
			foreach (int p in PetStats.ingamePets)
			{
				if (PetStats.HasSkill(p, _skill))
				{
					return true;
				}
			}
			return false;
		}
		if (_pet < 0 || _pet >= PetStats.petNum)
		{
			return false;
		}
		return Array.IndexOf(PetStats.table[_pet].skills, _skill) >= 0;
	}

	// ---------------------------------------------------------------- levels

	public static int GetLevel(int _pet)
	{
		if (_pet < 0 || _pet >= PetStats.petNum)
		{
			return 0;
		}
		return PetStats.m_levels.prefs[_pet].content;
	}

	/// <summary>
	/// 0 for a pet without levels.
	/// </summary>
	public static int PetMaxLevel(int _pet)
	{
		if (_pet < 0 || _pet >= PetStats.petNum)
		{
			return 0;
		}
		return PetStats.table[_pet].farm == Farm.None ? 0 : PetStats.levelCosts.Length;
	}

	/// <summary>
	/// Price of the next level; 0 and 0 when there is none.
	/// </summary>
	public static PetCost GetCost(int _pet)
	{
		PetCost cost = new PetCost();
		int level = PetStats.GetLevel(_pet);
		if (level < PetStats.PetMaxLevel(_pet))
		{
			cost = PetStats.levelCosts[level];
		}
		return cost;
	}

	public static bool PayLevel(int _pet)
	{
		if (!PetStats.PetAvailable(_pet) || PetStats.GetLevel(_pet) >= PetStats.PetMaxLevel(_pet))
		{
			return false;
		}
		PetCost cost = PetStats.GetCost(_pet);
		if (Stats.souls < cost.souls || Stats.feathers < cost.feathers)
		{
			return false;
		}
		if (cost.souls > 0)
		{
			Stats.AddSouls(-cost.souls);
		}
		if (cost.feathers > 0)
		{
			Stats.AddFeathers(-cost.feathers);
		}
		PetStats.m_levels.prefs[_pet].SetValue(PetStats.GetLevel(_pet) + 1, false);
		return true;
	}

	// ---------------------------------------------------------------- timed reward

	/// <summary>
	/// The pet's reward at its current level: each level adds the base amounts once more.
	/// </summary>
	public static PetReward GetReward(int _pet)
	{
		PetReward r = new PetReward();
		if (_pet < 0 || _pet >= PetStats.petNum)
		{
			return r;
		}
		Farm f = PetStats.table[_pet].farm;
		if (f == Farm.None)
		{
			return r;
		}
		PetReward b = PetStats.farmRewards[(int)f];
		int times = 1 + PetStats.GetLevel(_pet);
		r.souls = b.souls * times;
		r.feathers = b.feathers * times;
		r.pinatas = b.pinatas * times;
		r.time = b.time;
		return r;
	}

	public static int GetRewardTime(int _pet)
	{
		return PetStats.GetReward(_pet).time;
	}

	/// <summary>
	/// When the pet's reward clock last started (NowSeconds): on getting the pet and on each
	/// collection.
	/// </summary>
	public static int GetPetTime(int _pet)
	{
		if (_pet < 0 || _pet >= PetStats.petNum)
		{
			return 0;
		}
		return PetStats.m_times.prefs[_pet].content;
	}

	public static bool CollectAvailable(int _pet)
	{
		int time = PetStats.GetRewardTime(_pet);
		return PetStats.PetAvailable(_pet) && time > 0 && PetStats.NowSeconds() - PetStats.GetPetTime(_pet) >= time;
	}

	/// <summary>
	/// Pays the reward when it is ready and starts the clock again.
	/// </summary>
	public static void Collect(int _pet)
	{
		if (!PetStats.CollectAvailable(_pet))
		{
			return;
		}
		PetReward r = PetStats.GetReward(_pet);
		if (r.souls > 0)
		{
			Stats.AddSouls(r.souls);
		}
		if (r.feathers > 0)
		{
			Stats.AddFeathers(r.feathers);
		}
		if (r.pinatas > 0)
		{
			Stats.AddPinata(r.pinatas, true);
		}
		PetStats.m_times.prefs[_pet].SetValue(PetStats.NowSeconds(), false);
	}

	public static int GetCollectableCount()
	{
		int count = 0;
		for (int i = 0; i < PetStats.petNum; i++)
		{
			if (PetStats.CollectAvailable(i))
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// The local notification of the next pet reward. No notification service runs in this build
	/// (NotifSS), so there is nothing to schedule.
	/// </summary>
	public static void CheckNotification()
	{
	}

	/// <summary>
	/// Seconds since 1970-01-01 UTC.
	/// </summary>
	public static int NowSeconds()
	{
		return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	// ---------------------------------------------------------------- in-run effects
	// _who: -2 the pets of this run (their values add up), -1 no pet, an id that pet alone.

	public static float GetKillEnemyProb(int _who)
	{
		return PetStats.Chance(_who, PetSkills.KillEnemies);
	}

	public static float GetRandomEnemyProb(int _who)
	{
		return PetStats.Chance(_who, PetSkills.Polymorph, PetSkills.Naishys);
	}

	public static float GetSweetEnemyProb(int _who)
	{
		return PetStats.Chance(_who, PetSkills.Sweets);
	}

	public static float GetHeartProb(int _who)
	{
		return PetStats.Chance(_who, PetSkills.TurnHearts, PetSkills.SpreadLove);
	}

	public static float GetCookieProb(int _who)
	{
		return PetStats.Chance(_who, PetSkills.TurnCookies);
	}

	public static float GetStarEnemyProb(int _who)
	{
		return PetStats.Chance(_who, PetSkills.TurnStars);
	}

	public static float GetHalloweenSweetEnemyProb(int _who)
	{
		return PetStats.Chance(_who, PetSkills.Hallomorph);
	}

	public static float GetCloudWallProb(int _who)
	{
		return PetStats.Chance(_who, PetSkills.Clouds);
	}

	/// <summary>
	/// Seconds added to the thunder.
	/// </summary>
	public static float GetThunderExtra(int _who)
	{
		return PetStats.Sum(_who, PetSkills.Thunder, PetSkills.Dsimphony);
	}

	public static float GetMagnetismExtra(int _who)
	{
		return PetStats.Sum(_who, PetSkills.Magnetism, PetSkills.Dsimphony);
	}

	public static float GetWingsExtra(int _who)
	{
		return PetStats.Sum(_who, PetSkills.Wings, PetSkills.Dsimphony);
	}

	public static float GetFeverExtra(int _who)
	{
		return PetStats.Sum(_who, PetSkills.SpecialFever);
	}

	/// <summary>
	/// Metres added to the start dash.
	/// </summary>
	public static float GetStartDashExtra(int _who)
	{
		return PetStats.Sum(_who, PetSkills.StartDash);
	}

	public static float GetFinalDashExtra(int _who)
	{
		return PetStats.Sum(_who, PetSkills.FinalDash);
	}

	/// <summary>
	/// Boxes use the table without enemies.
	/// </summary>
	public static bool GetLucky(int _who)
	{
		return PetStats.HasSkill(_who, PetSkills.Lucky) || PetStats.HasSkill(_who, PetSkills.Presents) || PetStats.HasSkill(_who, PetSkills.Naishys);
	}

	/// <summary>
	/// The souls of the run count double: a pet with ExtraStars, or, for the run, the star doubler
	/// bought in the store.
	/// </summary>
	public static bool GetDoubleCoins(int _who)
	{
		if (PetStats.HasSkill(_who, PetSkills.ExtraStars))
		{
			return true;
		}
		if (_who == -2 && Purchases.products != null && Purchases.products.ContainsKey(Purchases.Products.DoubleStars))
		{
			return Purchases.products[Purchases.Products.DoubleStars].purchased.content;
		}
		return false;
	}

	private static float Chance(int _who, params PetSkills[] _skills)
	{
		return Mathf.Min(1f, PetStats.Sum(_who, _skills));
	}

	private static float Sum(int _who, params PetSkills[] _skills)
	{
		float total = 0f;
		if (_who == -2)
		{
			foreach (int p in PetStats.ingamePets)
			{
				total += PetStats.Sum(p, _skills);
			}
			return total;
		}
		if (_who < 0 || _who >= PetStats.petNum)
		{
			return 0f;
		}
		foreach (PetSkills s in PetStats.table[_who].skills)
		{
			if (Array.IndexOf(_skills, s) >= 0)
			{
				total += PetStats.skillValues[(int)s];
			}
		}
		return total;
	}

	private static bool IsChance(PetSkills _skill)
	{
		switch (_skill)
		{
		case PetSkills.KillEnemies:
		case PetSkills.Polymorph:
		case PetSkills.Naishys:
		case PetSkills.Sweets:
		case PetSkills.TurnHearts:
		case PetSkills.SpreadLove:
		case PetSkills.TurnCookies:
		case PetSkills.TurnStars:
		case PetSkills.Hallomorph:
		case PetSkills.Clouds:
			return true;
		}
		return false;
	}

	// ---------------------------------------------------------------- layout flags (share card, day 5)

	public static bool IsHorizontal(PetEnum _pet)
	{
		int p = (int)_pet;
		return p >= 0 && p < PetStats.petNum && PetStats.table[p].layout == Layout.Horizontal;
	}

	public static bool IsVeryVertical(PetEnum _pet)
	{
		int p = (int)_pet;
		return p >= 0 && p < PetStats.petNum && (PetStats.table[p].layout == Layout.VeryVertical || PetStats.table[p].layout == Layout.VeryVerticalRight);
	}

	public static bool IsVeryRightAligned(PetEnum _pet)
	{
		int p = (int)_pet;
		return p >= 0 && p < PetStats.petNum && PetStats.table[p].layout == Layout.VeryVerticalRight;
	}

	// ---------------------------------------------------------------- designer data

	private enum Farm
	{
		Stars = 0,
		Runes = 1,
		Pinatas = 2,
		None = 3
	}

	private enum Layout
	{
		Normal,
		Horizontal,
		VeryVertical,
		VeryVerticalRight
	}

	private class PetData
	{
		public PetSkills[] skills;
		public Farm farm;
		public Purchases.Products product = Purchases.Products.Unknown;
		public int soulPrice;
		public int runePrice;
		public int achievement;
		public int rewardLevel;
		public bool league;
		public Layout layout = Layout.Normal;
	}

	// Text ids (Localization): pet names are textNames + id, skill texts textSkills + (int)skill.
	private const int textNames = 1000;
	private const int textFarmStars = 1050;
	private const int textFarmRunes = 1051;
	private const int textFarmPinatas = 1052;
	private const int textLevelPet = 1053;
	private const int textSkills = 1060;

	/// <summary>
	/// Reward of each farm kind at level 0: souls, feathers, piñatas and the wait in seconds.
	/// </summary>
	private static readonly PetReward[] farmRewards = new PetReward[]
	{
		new PetReward { souls = 250, feathers = 0, pinatas = 0, time = 4 * 3600 },	// Stars
		new PetReward { souls = 100, feathers = 3, pinatas = 0, time = 8 * 3600 },	// Runes
		new PetReward { souls = 100, feathers = 0, pinatas = 1, time = 24 * 3600 },	// Pinatas
	};

	/// <summary>
	/// Price of level n+1 at entry n; the length is the max level of every pet that brings a reward.
	/// </summary>
	private static readonly PetCost[] levelCosts = new PetCost[]
	{
		new PetCost { souls = 1000, feathers = 0 },
		new PetCost { souls = 2500, feathers = 0 },
		new PetCost { souls = 5000, feathers = 0 },
		new PetCost { souls = 10000, feathers = 0 },
		new PetCost { souls = 25000, feathers = 0 },
	};

	/// <summary>
	/// Strength of each skill, by (int)PetSkills: a chance per enemy or wall (0.1 = 10%), seconds
	/// added (fever, thunder, wings, magnet, Dsimphony) or metres added (dashes); 0 where the skill
	/// is on or off.
	/// </summary>
	private static readonly float[] skillValues = new float[]
	{
		0f,		// ExtraStars
		0f,		// ExtraRune
		0f,		// ShieldRegen
		0f,		// Shield
		1f,		// SpecialFever
		2f,		// Thunder
		2f,		// Wings
		2f,		// Magnetism
		250f,	// FinalDash
		250f,	// StartDash
		0f,		// Lucky
		0f,		// ExtraPoints
		0f,		// NoGreenFire
		0f,		// Presents
		0.1f,	// SpreadLove
		0.1f,	// Polymorph
		0.1f,	// TurnStars
		0.1f,	// Clouds
		0.1f,	// Sweets
		0.1f,	// Hallomorph
		0.1f,	// TurnHearts
		0.1f,	// TurnCookies
		0.1f,	// Naishys
		1f,		// Dsimphony
		0.1f,	// KillEnemies
	};

	// achievement is the index in Achievements.achievements of the goal that gives the pet.

	/// <summary>
	/// One row a pet, by id.
	/// </summary>
	private static readonly PetData[] table = new PetData[]
	{
		new PetData { skills = new[] { PetSkills.Sweets }, farm = Farm.Stars, product = Purchases.Products.Icecream, league = true },				// 0 Icecream
		new PetData { skills = new[] { PetSkills.ExtraPoints }, farm = Farm.Stars, soulPrice = 10000 },												// 1 Sparkle
		new PetData { skills = new[] { PetSkills.Wings }, farm = Farm.Stars, product = Purchases.Products.Penguin, league = true },					// 2 Penguin
		new PetData { skills = new[] { PetSkills.Thunder }, farm = Farm.Stars, product = Purchases.Products.Pika, league = true },					// 3 Pika
		new PetData { skills = new[] { PetSkills.NoGreenFire }, farm = Farm.Runes, product = Purchases.Products.Dragon, achievement = 16 },			// 4 Frog (sku "frog")
		new PetData { skills = new[] { PetSkills.Lucky }, farm = Farm.Stars, product = Purchases.Products.BlackCat, league = true },				// 5 BlackCat
		new PetData { skills = new[] { PetSkills.ShieldRegen }, farm = Farm.Stars, product = Purchases.Products.BabySeal, league = true },			// 6 BabySeal
		new PetData { skills = new[] { PetSkills.Shield }, farm = Farm.Stars, product = Purchases.Products.NurseBay, league = true },				// 7 NurseBay
		new PetData { skills = new[] { PetSkills.TurnCookies }, farm = Farm.Stars, product = Purchases.Products.Chocolate, league = true },		// 8 Chocolate
		new PetData { skills = new[] { PetSkills.ExtraStars }, farm = Farm.Runes, product = Purchases.Products.Pirate },							// 9 Pirate
		new PetData { skills = new[] { PetSkills.Magnetism }, farm = Farm.Stars, product = Purchases.Products.Polar, league = true },				// 10 Polar
		new PetData { skills = new[] { PetSkills.StartDash }, farm = Farm.Pinatas, rewardLevel = 4 },												// 11 Owl
		new PetData { skills = new[] { PetSkills.KillEnemies, PetSkills.Thunder }, farm = Farm.None, product = Purchases.Products.Frog, layout = Layout.Horizontal },	// 12 Dragon (sku "sweetsins.dragon")
		new PetData { skills = new[] { PetSkills.Hallomorph }, farm = Farm.Stars, product = Purchases.Products.Halloween, layout = Layout.VeryVertical },	// 13 Pumpkin
		new PetData { skills = new[] { PetSkills.TurnHearts }, farm = Farm.Stars, product = Purchases.Products.Catbunny, league = true },			// 14 Catbunny
		new PetData { skills = new[] { PetSkills.SpecialFever }, farm = Farm.Stars, product = Purchases.Products.Pajama },							// 15 Pajama
		new PetData { skills = new[] { PetSkills.Presents }, farm = Farm.Pinatas, product = Purchases.Products.Xmastree },							// 16 Xmastree
		new PetData { skills = new[] { PetSkills.FinalDash }, farm = Farm.Stars, product = Purchases.Products.Reindeer, achievement = 9 },							// 17 Reindeer
		new PetData { skills = new[] { PetSkills.ExtraRune }, farm = Farm.Runes, product = Purchases.Products.Cow, league = true },				// 18 Cow
		new PetData { skills = new[] { PetSkills.Naishys }, farm = Farm.Stars, product = Purchases.Products.Naishys },								// 19 Naishys
		new PetData { skills = new[] { PetSkills.Dsimphony }, farm = Farm.Stars, product = Purchases.Products.Dsimphony },							// 20 Dsimphony
		new PetData { skills = new[] { PetSkills.Thunder }, farm = Farm.Stars, product = Purchases.Products.Tiger, achievement = 1 },								// 21 Tiger
		new PetData { skills = new[] { PetSkills.StartDash }, farm = Farm.Stars, product = Purchases.Products.Dino, layout = Layout.Horizontal, achievement = 4 },	// 22 Dino
		new PetData { skills = new[] { PetSkills.Presents }, farm = Farm.Pinatas, runePrice = 100 },													// 23 Gift
		new PetData { skills = new[] { PetSkills.Clouds }, farm = Farm.Stars, product = Purchases.Products.Goat, achievement = 8 },									// 24 Goat
		new PetData { skills = new[] { PetSkills.TurnStars }, farm = Farm.Stars, product = Purchases.Products.Raccoon, achievement = 7 },							// 25 Raccoon
		new PetData { skills = new[] { PetSkills.Wings }, farm = Farm.Stars, product = Purchases.Products.Sheep, achievement = 3 },									// 26 Sheep
		new PetData { skills = new[] { PetSkills.KillEnemies }, farm = Farm.Stars, product = Purchases.Products.Sleepy, achievement = 10 },							// 27 Sleepy
		new PetData { skills = new[] { PetSkills.Polymorph }, farm = Farm.Stars, product = Purchases.Products.SquidPig, layout = Layout.Horizontal, achievement = 15 },	// 28 SquidPig
		new PetData { skills = new[] { PetSkills.Shield }, farm = Farm.Stars, product = Purchases.Products.Bear, achievement = 2 },									// 29 Teddy (sku "sweetsins.teddy")
		new PetData { skills = new[] { PetSkills.TurnStars, PetSkills.Magnetism }, farm = Farm.None, rewardLevel = 10 },							// 30 Star
		new PetData { skills = new[] { PetSkills.StartDash }, farm = Farm.Stars },																	// 31 Hop (companion game)
		new PetData { skills = new[] { PetSkills.ExtraPoints }, farm = Farm.Stars, rewardLevel = 4 },												// 32 Bee
		new PetData { skills = new[] { PetSkills.SpreadLove }, farm = Farm.Stars, product = Purchases.Products.Pack2 },							// 33 Nova
		new PetData { skills = new[] { PetSkills.Polymorph }, farm = Farm.Stars, product = Purchases.Products.Pack2 },							// 34 Rugnor
		new PetData { skills = new[] { PetSkills.Magnetism }, farm = Farm.Stars, achievement = 5 },													// 35 Fan (Facebook follow)
		new PetData { skills = new[] { PetSkills.Wings }, farm = Farm.Stars, achievement = 6 },														// 36 Bird (Twitter follow)
		new PetData { skills = new[] { PetSkills.SpecialFever }, farm = Farm.Runes, rewardLevel = 8 },												// 37 Ghost
		new PetData { skills = new[] { PetSkills.KillEnemies }, farm = Farm.Runes, product = Purchases.Products.Vanilla, achievement = 14 },							// 38 Vanilla
		new PetData { skills = new[] { PetSkills.ShieldRegen }, farm = Farm.Stars, product = Purchases.Products.Whale, layout = Layout.Horizontal, achievement = 12 },	// 39 Whale
		new PetData { skills = new[] { PetSkills.KillEnemies }, farm = Farm.Stars, product = Purchases.Products.Bot, achievement = 11 },								// 40 Bot
		new PetData { skills = new[] { PetSkills.KillEnemies }, farm = Farm.Stars, product = Purchases.Products.Chicken, achievement = 13 },							// 41 Chicken
		new PetData { skills = new[] { PetSkills.Hallomorph }, farm = Farm.Stars, product = Purchases.Products.Zombie, layout = Layout.VeryVertical },	// 42 Zombie
		new PetData { skills = new[] { PetSkills.Sweets }, farm = Farm.Stars, product = Purchases.Products.Mummy, layout = Layout.VeryVerticalRight },	// 43 Mummy
		new PetData { skills = new[] { PetSkills.Presents }, farm = Farm.Pinatas, product = Purchases.Products.Rudolf },							// 44 Rudolf
		new PetData { skills = new[] { PetSkills.TurnHearts }, farm = Farm.Stars, achievement = 20 },													// 45 Heart
		new PetData { skills = new[] { PetSkills.Lucky }, farm = Farm.Stars, achievement = 18 },														// 46 Clover
		new PetData { skills = new[] { PetSkills.ExtraRune }, farm = Farm.Runes, achievement = 19 },													// 47 Note
		new PetData { skills = new[] { PetSkills.ExtraStars }, farm = Farm.Stars, achievement = 17 },													// 48 Crown
		new PetData { skills = new[] { PetSkills.Clouds }, farm = Farm.Stars },																		// 49 Mirror (companion game)
	};
}
