/*
 * Static access point for player currencies, unlock flags and counters held by SaveCentral prefs.
 * Load must run before souls, feathers, pinatas or fpsWarned are read, because those accessors use
 * fields fetched only there. The other flags fetch their PrefBool lazily on first use. Initialize
 * fetches the per-character unlock array, which CharacterUnlocked, UnlockedCharacterCount and
 * BuyCharacter depend on. Purchases and rewards go through AddSouls and AddFeathers, which also
 * feed the lifetime achievement counters.
 */
using System;
using SecPlayerPrefs;
using UnityEngine;

public static class Stats
{
	private static PrefBool m_prefNoAds;

	private static PrefInt prefSouls = null;

	private static PrefInt prefFeathers;

	private static PrefBool m_navidadColores;

	private static PrefBool m_alreadyRated;

	/// <summary>
	/// Copy of the feather count, refreshed by Load, Reload and each write through m_feathers.
	/// </summary>
	public static int vFeathers;

	public static int vSouls;

	private static PrefInt m_pinatas;

	private static PrefBool m_allColors;

	private static PrefBool m_allSins;

	private static PrefBool m_doneTwitter;

	private static PrefBool m_doneFacebook;

	private static PrefBool m_fpsWarned;

	private static PrefIntArray unlockedCharacters;

	public const int maxCharacters = 9;

	private static int m_souls
	{
		get
		{
			return Stats.prefSouls.content;
		}
		set
		{
			// Written at once, with the public copy updated alongside.
			Stats.prefSouls.SetValue(value, false);
			Stats.vSouls = value;
		}
	}

	public static bool noads
	{
		get
		{
			// Also requires Options.sCount to be above zero.
			return Stats.prefNoAds.content && Options.sCount > 0;
		}
	}

	public static PrefBool prefNoAds
	{
		get
		{
			if (Stats.m_prefNoAds == null)
			{
				Stats.m_prefNoAds = (SaveCentral.GetPref("noadsv2") as PrefBool);
			}
			return Stats.m_prefNoAds;
		}
	}

	public static int souls
	{
		get
		{
			return Stats.m_souls;
		}
	}

	private static int m_feathers
	{
		get
		{
			return Stats.prefFeathers.content;
		}
		set
		{
			Stats.prefFeathers.SetValue(value, false);
			Stats.vFeathers = value;
		}
	}

	public static int feathers
	{
		get
		{
			return Stats.m_feathers;
		}
	}

	public static bool navidadColores
	{
		get
		{
			if (Stats.m_navidadColores == null)
			{
				Stats.m_navidadColores = (SaveCentral.GetPref("navidadColores") as PrefBool);
			}
			return Stats.m_navidadColores.content;
		}
		set
		{
			if (Stats.m_navidadColores == null)
			{
				Stats.m_navidadColores = (SaveCentral.GetPref("navidadColores") as PrefBool);
			}
			Stats.m_navidadColores.SetValue(value, false);
		}
	}

	public static bool alreadyRated
	{
		get
		{
			if (Stats.m_alreadyRated == null)
			{
				Stats.m_alreadyRated = (SaveCentral.GetPref("alreadyRated") as PrefBool);
			}
			return Stats.m_alreadyRated.content;
		}
		set
		{
			if (Stats.m_alreadyRated == null)
			{
				Stats.m_alreadyRated = (SaveCentral.GetPref("alreadyRated") as PrefBool);
			}
			Stats.m_alreadyRated.SetValue(value, false);
		}
	}

	public static int pinatas
	{
		get
		{
			return Stats.m_pinatas.content;
		}
		set
		{
		}
	}

	public static int sessions
	{
		get
		{
			return SaveCentral.GetInt("sessions");
		}
		set
		{
			SaveCentral.SetInt("sessions", value, false);
		}
	}

	public static float averageMetros
	{
		get
		{
			return SaveCentral.GetFloat("averageM");
		}
		set
		{
			SaveCentral.SetFloat("averageM", value, false);
		}
	}

	public static float lastRound
	{
		get
		{
			return SaveCentral.GetFloat("lastRoundM");
		}
		set
		{
			SaveCentral.SetFloat("lastRoundM", value, false);
		}
	}

	public static int highscoreRK
	{
		get
		{
			return SaveCentral.GetInt("recordPointsRK");
		}
		set
		{
			SaveCentral.SetInt("recordPointsRK", value, false);
		}
	}

	public static int distanceRK
	{
		get
		{
			return SaveCentral.GetInt("recordDistanceRK");
		}
		set
		{
			SaveCentral.SetInt("recordDistanceRK", value, false);
		}
	}

	public static bool allColors
	{
		get
		{
			if (Stats.m_allColors == null)
			{
				Stats.m_allColors = (SaveCentral.GetPref("allColors") as PrefBool);
			}
			return Stats.m_allColors.content;
		}
		set
		{
			if (Stats.m_allColors == null)
			{
				Stats.m_allColors = (SaveCentral.GetPref("allColors") as PrefBool);
			}
			Stats.m_allColors.SetValue(value, false);
		}
	}

	public static bool allSins
	{
		get
		{
			if (Stats.m_allSins == null)
			{
				Stats.m_allSins = (SaveCentral.GetPref("allSins") as PrefBool);
			}
			return Stats.m_allSins.content;
		}
		set
		{
			if (Stats.m_allSins == null)
			{
				Stats.m_allSins = (SaveCentral.GetPref("allSins") as PrefBool);
			}
			Stats.m_allSins.SetValue(value, false);
		}
	}

	public static bool pack1
	{
		get
		{
			return SaveCentral.GetBool("dPack1");
		}
		set
		{
			SaveCentral.SetBool("dPack1", value, false);
		}
	}

	public static bool pack2
	{
		get
		{
			return SaveCentral.GetBool("dPack2");
		}
		set
		{
			SaveCentral.SetBool("dPack2", value, false);
		}
	}

	public static bool packYT
	{
		get
		{
			return SaveCentral.GetBool("dPackYT");
		}
		set
		{
			SaveCentral.SetBool("dPackYT", value, false);
		}
	}

	public static bool doneTwitter
	{
		get
		{
			if (Stats.m_doneTwitter == null)
			{
				Stats.m_doneTwitter = (SaveCentral.GetPref("doneTwitter") as PrefBool);
			}
			return Stats.m_doneTwitter.content;
		}
		set
		{
			if (Stats.m_doneTwitter == null)
			{
				Stats.m_doneTwitter = (SaveCentral.GetPref("doneTwitter") as PrefBool);
			}
			Stats.m_doneTwitter.SetValue(value, false);
		}
	}

	public static bool doneFacebook
	{
		get
		{
			if (Stats.m_doneFacebook == null)
			{
				Stats.m_doneFacebook = (SaveCentral.GetPref("doneFacebook") as PrefBool);
			}
			return Stats.m_doneFacebook.content;
		}
		set
		{
			if (Stats.m_doneFacebook == null)
			{
				Stats.m_doneFacebook = (SaveCentral.GetPref("doneFacebook") as PrefBool);
			}
			Stats.m_doneFacebook.SetValue(value, false);
		}
	}

	public static void AddSouls(int _souls)
	{
		// Negative amounts subtract, as BuyCharacter does. Only positive amounts count toward the
		// lifetime souls counter.
		Stats.m_souls += _souls;

		if (_souls > 0)
		{
			Achievements.StackInst(_souls, MissionManagement.Values.LifetimeSouls, false);
		}
	}

	public static void AddFeathers(int _feather)
	{
		Stats.m_feathers += _feather;

		if (_feather > 0)
		{
			Achievements.StackInst(_feather, MissionManagement.Values.LifetimeFeathers, false);
		}
	}

	public static bool fpsWarned
	{
		get
		{
			return Stats.m_fpsWarned.content;
		}
		set
		{
			Stats.m_fpsWarned.SetValue(value, false);
		}
	}

	public static void AddPinata(int _pinata, bool _save = true)
	{
		// With _save true the value is written at once; otherwise the write waits for the pref's
		// next Save.
		Stats.m_pinatas.SetValue(Stats.m_pinatas.content + _pinata, !_save);
	}

	public static void Reload()
	{
		// Does nothing until Load has run. Feathers are refreshed together with souls because Load
		// assigns both.
		if (Stats.prefSouls != null)
		{
			Stats.vSouls = Stats.prefSouls.content;
			Stats.vFeathers = Stats.prefFeathers.content;
		}
	}

	public static void Load()
	{
		Stats.prefSouls = (SaveCentral.GetPref("souls") as PrefInt);
		Stats.vSouls = Stats.prefSouls.content;
		Stats.prefFeathers = (SaveCentral.GetPref("feathers") as PrefInt);
		Stats.vFeathers = Stats.prefFeathers.content;
		Stats.m_pinatas = (SaveCentral.GetPref("pinatas") as PrefInt);
		Stats.m_doneTwitter = (SaveCentral.GetPref("doneTwitter") as PrefBool);
		Stats.m_allColors = (SaveCentral.GetPref("allColors") as PrefBool);
		Stats.m_doneFacebook = (SaveCentral.GetPref("doneFacebook") as PrefBool);
		Stats.m_fpsWarned = (SaveCentral.GetPref("fpsWarned") as PrefBool);
		Stats.m_prefNoAds = (SaveCentral.GetPref("noadsv2") as PrefBool);
	}

	public static void Initialize()
	{
		
		Stats.unlockedCharacters = (SaveCentral.GetPref("char") as PrefIntArray);
		// initDay and offerDay are written only when absent, so later runs keep their first
		// values.
		if (!SaveCentral.HasKey("initDay"))
		{
			SaveCentral.SetInt("initDay", DailyRewardStats.GetToday(), false);
		}
		if (!SaveCentral.HasKey("offerDay"))
		{
			SaveCentral.SetInt("offerDay", PetStats.NowSeconds(), false);
		}
		Home.characterPref = (SaveCentral.GetPref("selectedChar") as PrefInt);
		Home.realcharacter = Home.character;
	}

	public static bool checkedCredits
	{
		get
		{
			return SaveCentral.GetBool("checkedCredits");
		}
		set
		{
			SaveCentral.SetBool("checkedCredits", value, false);
		}
	}

	public static bool CharacterUnlocked(int _index)
	{
		// allSins unlocks indexes 0 to 7. Index 8 and above need their own stored value above
		// zero.
		return (Stats.allSins && _index < 8) || Stats.unlockedCharacters.prefs[_index].content > 0;
	}

	public static void GiveFacebook()
	{
		if (!Stats.doneFacebook)
		{
			// The flag is set before the reward, so the 500 souls are granted only once.
			Stats.doneFacebook = true;
			Stats.AddSouls(500);
		}
	}

	public static void GiveTwitter()
	{
		if (!Stats.doneTwitter)
		{
			Stats.doneTwitter = true;
			Stats.AddSouls(500);
		}
	}

	public static int CharacterPrice(int _index)
	{
		// Positive prices are paid in souls and negative ones in feathers, by magnitude. The nine
		// entries match maxCharacters.
		int[] prices = new int[]
		{
			0,
			10000,
			10000,
			-60,
			25000,
			25000,
			-60,
			-120,
			-140
		};
		return prices[_index];
	}

	public static int UnlockedCharacterCount()
	{
		int count = 0;
		for (int i = 0; i < Stats.unlockedCharacters.prefs.Length; i++)
		{
			// All sins covers indexes 0 to 7, as in CharacterUnlocked.
			if (Stats.unlockedCharacters.prefs[i].content > 0 || (Stats.allSins && i < 8))
			{
				count++;
			}
		}
		return count;
	}

	public static bool BuyCharacter(int _index)
	{
		bool paid = false;

		// Example: index 1 needs 10000 souls, and index 3 needs 60 feathers, which
		// AddFeathers(-60) removes. Index 0, priced 0, goes to the feather branch, where any
		// balance suffices and nothing is taken.
		if (Stats.CharacterPrice(_index) > 0)
		{
			if (Stats.souls >= Stats.CharacterPrice(_index))
			{
				Stats.AddSouls(Stats.CharacterPrice(_index) * -1);
				paid = true;
			}
		}
		else if (Stats.feathers >= Mathf.Abs(Stats.CharacterPrice(_index)))
		{
			Stats.AddFeathers(Stats.CharacterPrice(_index));
			paid = true;
		}

		if (paid)
		{
			// Marks the character unlocked with value 1 and writes it at once.
			Stats.unlockedCharacters.prefs[_index].SetValue(1, false);
			return true;
		}
		return false;
	}

	public static void EndGame()
	{
		bool doubleCoins = PetStats.GetDoubleCoins(-2);
		Results.doubledCoinsGame = doubleCoins;
		if (doubleCoins)
		{
			// Example: a total of 150 adds 300 souls when doubling applies and 150 otherwise.
			Stats.AddSouls(Control.instance.total * 2);
		}
		else
		{
			Stats.AddSouls(Control.instance.total);
		}
	}

	public static void CharacterSelected()
	{
		SaveCentral.SetInt("selectedChar", Home.character, false);
	}

	public static bool IsNavidad()
	{
		// Both checks use the local clock's month: December here, October in IsHalloween.
		int month = DateTime.Now.Month;
		return month == 12;
	}

	public static bool IsHalloween()
	{
		int month = DateTime.Now.Month;
		return month == 10;
	}
}
