using System;
using UnityEngine;

/// <summary>
/// Daily login calendar: a prize for every day the game is opened, growing over five days in a row,
/// plus the day numbers other classes count with. The last collected day is kept under "dr_lastday"
/// and the streak index of that day under "dr_streak".
/// </summary>
public static class DailyRewardStats
{
	public enum PrizeType
	{
		Souls,
		Pinatas
	}

	public struct Prize
	{
		public PrizeType type;
		public int value;
	}

	/// <summary>
	/// Prizes for streak days 1 to 5; every day in a row after the fifth pays the fifth again. In
	/// October and December the fifth day gives the event pet instead, while it is not owned.
	/// </summary>
	private static readonly Prize[] prizes = new Prize[]
	{
		new Prize { type = PrizeType.Souls, value = 500 },
		new Prize { type = PrizeType.Souls, value = 1000 },
		new Prize { type = PrizeType.Souls, value = 1500 },
		new Prize { type = PrizeType.Souls, value = 2000 },
		new Prize { type = PrizeType.Pinatas, value = 3 }
	};

	// Pets given on the fifth day, by the product that sells them; the first one not owned is
	// offered.
	private static readonly Purchases.Products[] halloweenPets = new Purchases.Products[]
	{
		Purchases.Products.Halloween,
		Purchases.Products.Zombie,
		Purchases.Products.Mummy
	};

	private static readonly Purchases.Products[] navidadPets = new Purchases.Products[]
	{
		Purchases.Products.Pajama,
		Purchases.Products.Xmastree,
		Purchases.Products.Reindeer,
		Purchases.Products.Rudolf
	};

	// Day numbers count calendar days from this date.
	private static readonly DateTime epoch = new DateTime(2000, 1, 1);

	/// <summary>
	/// 0-based index of the day that Collect pays; set by Initialize.
	/// </summary>
	public static int doStreak = 0;

	private static PrefInt lastDay;

	private static PrefInt streak;

	static DailyRewardStats()
	{
		DailyRewardStats.lastDay = (SaveCentral.Register(new PrefInt("dr_lastday", Pref.MergeType.Greater, -1, false)) as PrefInt);
		DailyRewardStats.streak = (SaveCentral.Register(new PrefInt("dr_streak", Pref.MergeType.Local, 0, false)) as PrefInt);
	}

	public static int GetDays(DateTime _date)
	{
		return (_date.Date - DailyRewardStats.epoch).Days;
	}

	public static int GetToday()
	{
		return DailyRewardStats.GetDays(DateTime.Now);
	}

	/// <summary>
	/// True when today's reward is still to be collected; doStreak then holds the day to pay: one
	/// more than the last streak if the last reward was collected yesterday, else the first day.
	/// Writes nothing, so it can run on every return home.
	/// </summary>
	public static bool Initialize()
	{
		int today = DailyRewardStats.GetToday();
		int last = DailyRewardStats.lastDay.content;
		if (last >= today)
		{
			return false;
		}
		if (last == today - 1)
		{
			DailyRewardStats.doStreak = DailyRewardStats.streak.content + 1;
		}
		else
		{
			DailyRewardStats.doStreak = 0;
		}
		return true;
	}

	public static Prize GetPrizeStreak(int _day)
	{
		return DailyRewardStats.prizes[Mathf.Clamp(_day, 0, DailyRewardStats.prizes.Length - 1)];
	}

	/// <summary>
	/// Pays the prize of day doStreak once today and stores today as the last collected day.
	/// </summary>
	public static void Collect()
	{
		int today = DailyRewardStats.GetToday();
		if (DailyRewardStats.lastDay.content >= today)
		{
			return;
		}
		int day = Mathf.Clamp(DailyRewardStats.doStreak, 0, DailyRewardStats.prizes.Length - 1);
		Prize prize = DailyRewardStats.GetPrizeStreak(day);
		bool petGiven = false;
		if (day == DailyRewardStats.prizes.Length - 1 && (DailyRewardStats.IsHalloween() || DailyRewardStats.IsNavidad()))
		{
			int pet = DailyRewardStats.IsHalloween() ? DailyRewardStats.GetHalloweenPet() : DailyRewardStats.GetNavidadPet();
			if (pet >= 0 && !PetStats.PetAvailable(pet))
			{
				PetStats.announcePet = pet;
				PetStats.OpenEgg(pet);
				PetStats.announcePetNew = true;
				petGiven = true;
			}
		}
		if (!petGiven)
		{
			if (prize.type == PrizeType.Souls)
			{
				Stats.AddSouls(prize.value);
			}
			else
			{
				Stats.AddPinata(prize.value, true);
			}
		}
		DailyRewardStats.lastDay.SetValue(today, false);
		DailyRewardStats.streak.SetValue(DailyRewardStats.doStreak, false);
	}

	public static bool IsHalloween()
	{
		return Stats.IsHalloween();
	}

	public static bool IsNavidad()
	{
		return Stats.IsNavidad();
	}

	public static int GetHalloweenPet()
	{
		return DailyRewardStats.GetEventPet(DailyRewardStats.halloweenPets);
	}

	public static int GetNavidadPet()
	{
		return DailyRewardStats.GetEventPet(DailyRewardStats.navidadPets);
	}

	/// <summary>
	/// The first pet of the pool not yet owned, in pool order; the first pet of the pool once all are
	/// owned.
	/// </summary>
	private static int GetEventPet(Purchases.Products[] _pool)
	{
		int first = -1;
		for (int i = 0; i < _pool.Length; i++)
		{
			for (int p = 0; p < PetStats.petNum; p++)
			{
				if (PetStats.GetProductInfo(p).prProduct == _pool[i])
				{
					if (!PetStats.PetAvailable(p))
					{
						return p;
					}
					if (first < 0)
					{
						first = p;
					}
				}
			}
		}
		return first;
	}
}
