using System.Collections.Generic;

/// <summary>
/// Static access to the boosts: which are unlocked (each by a character), which are equipped for
/// the next runs, and the two extra slots bought with souls. State is held as prefs through
/// SaveCentral.
/// </summary>
public static class BoostsStats
{
	/// <summary>
	/// Cast from the row index of the boost list; prefab children and icons go by the number.
	/// </summary>
	public enum Boost
	{
		ExtraStars = 0,
		StartDash = 1,
		Shield = 2,
		FinalDash = 3,
		Magnet = 4
	}

	public const int boostNum = 5;

	private static PrefBool m_slotExtra;

	private static PrefBool m_slotExtra2;

	private static PrefIntArray m_equipPref;

	private static List<Boost> s_equip;

	/// <summary>
	/// Registers the boost prefs with SaveCentral on first use, so a cloud merge finds them: the two
	/// extra slots (bought on any device) and the equipped boosts of this device (-1 for an empty
	/// slot).
	/// </summary>
	static BoostsStats()
	{
		BoostsStats.m_slotExtra = (SaveCentral.Register(new PrefBool("slotExtra", Pref.MergeType.Greater, false, false)) as PrefBool);
		BoostsStats.m_slotExtra2 = (SaveCentral.Register(new PrefBool("slotExtra2", Pref.MergeType.Greater, false, false)) as PrefBool);
		PrefIntArray pref = new PrefIntArray("equip", Pref.MergeType.Local, -1, 3, false);
		pref.merge = Pref.MergeType.Local;
		BoostsStats.m_equipPref = (SaveCentral.Register(pref) as PrefIntArray);
	}

	public static PrefBool slotExtra
	{
		get
		{
			return BoostsStats.m_slotExtra;
		}
	}

	public static PrefBool slotExtra2
	{
		get
		{
			return BoostsStats.m_slotExtra2;
		}
	}

	/// <summary>
	/// The equipped boosts in slot order, loaded from the "equip" pref on first use. A stored boost
	/// that is locked, repeated or beyond the slots owned is dropped.
	/// </summary>
	public static List<Boost> m_equip
	{
		get
		{
			if (BoostsStats.s_equip == null)
			{
				BoostsStats.s_equip = new List<Boost>();
				for (int i = 0; i < BoostsStats.m_equipPref.prefs.Length; i++)
				{
					int b = BoostsStats.m_equipPref.prefs[i].content;
					if (b >= 0 && b < BoostsStats.boostNum && BoostsStats.GetUnlocked((Boost)b) && !BoostsStats.s_equip.Contains((Boost)b) && BoostsStats.s_equip.Count < BoostsStats.Capacity())
					{
						BoostsStats.s_equip.Add((Boost)b);
					}
				}
			}
			return BoostsStats.s_equip;
		}
	}

	public static List<Boost> equip
	{
		get
		{
			return BoostsStats.m_equip;
		}
	}

	/// <summary>
	/// One slot, plus one for each extra slot bought.
	/// </summary>
	private static int Capacity()
	{
		return 1 + (BoostsStats.slotExtra.content ? 1 : 0) + (BoostsStats.slotExtra2.content ? 1 : 0);
	}

	public static bool GetUnlocked(Boost _boost)
	{
		return Stats.CharacterUnlocked(BoostsStats.GetCharacter(_boost));
	}

	/// <summary>
	/// The character that unlocks the boost.
	/// </summary>
	public static int GetCharacter(Boost _boost)
	{
		return BoostsStats.characters[(int)_boost];
	}

	public static string GetName(Boost _boost)
	{
		return Localization.GetText(BoostsStats.textNames + (int)_boost);
	}

	public static string GetDescription(Boost _boost)
	{
		return Localization.GetText(BoostsStats.textDescriptions + (int)_boost);
	}

	/// <summary>
	/// Puts an unlocked boost in the first free slot; nothing happens when it is equipped already
	/// or no slot is free.
	/// </summary>
	public static void Equip(Boost _boost)
	{
		if (!BoostsStats.GetUnlocked(_boost) || BoostsStats.m_equip.Contains(_boost) || BoostsStats.m_equip.Count >= BoostsStats.Capacity())
		{
			return;
		}
		BoostsStats.m_equip.Add(_boost);
		BoostsStats.Save();
	}

	/// <summary>
	/// Empties a slot; the boosts after it move up one slot.
	/// </summary>
	public static void UnEquip(int _slot)
	{
		if (_slot < 0 || _slot >= BoostsStats.m_equip.Count)
		{
			return;
		}
		BoostsStats.m_equip.RemoveAt(_slot);
		BoostsStats.Save();
	}

	public static void BuyExtraSlot()
	{
		BoostsStats.BuySlot(BoostsStats.slotExtra, BoostsStats.slotPrices[0]);
	}

	public static void BuyExtraSlot2()
	{
		BoostsStats.BuySlot(BoostsStats.slotExtra2, BoostsStats.slotPrices[1]);
	}

	private static void BuySlot(PrefBool _slot, int _price)
	{
		if (_slot.content || Stats.souls < _price)
		{
			return;
		}
		Stats.AddSouls(-_price);
		_slot.SetValue(true, false);
		Achievements.CheckAnnounce(MissionManagement.Values.PowerupSlots);
	}

	private static void Save()
	{
		List<Boost> equipped = BoostsStats.m_equip;
		for (int i = 0; i < BoostsStats.m_equipPref.prefs.Length; i++)
		{
			BoostsStats.m_equipPref.prefs[i].SetValue((i < equipped.Count) ? (int)equipped[i] : -1, false);
		}
	}

	// ---------------------------------------------------------------- designer data

	// Text ids (Localization): names textNames + boost, descriptions textDescriptions + boost.
	private const int textNames = 1100;
	private const int textDescriptions = 1105;

	/// <summary>
	/// Unlocking character of each boost, by (int)Boost; the dash and shield boosts go with the
	/// characters of the matching skills (Skills.SkillCharacter).
	/// </summary>
	private static readonly int[] characters = new int[] { 0, 2, 4, 5, 6 };

	/// <summary>
	/// Souls for the first and the second extra slot (PowerupsSection shows the same amounts).
	/// </summary>
	private static readonly int[] slotPrices = new int[] { 25000, 50000 };
}
