/*
 * Tracks one goal: a counter picked by value and specific, read through Achievements.GetValue and
 * compared against a fixed limit. The constructor stores the fields and then runs PreCheck, so
 * lastValue holds the completion state at creation. GetCompleted recomputes that state on each
 * call and stores it in lastValue2. TypeToDescription builds display text from localized ids
 * chosen by value, puts the limit into the {0} placeholder and appends the qualifier from
 * GetSecondary. NumLeft and GetPercent derive progress from the same current value.
 */
using UnityEngine;

public class Achievement
{
	public MissionManagement.Values value;
	public MissionManagement.Specific specific;
	public bool lastValue;
	public bool lastValue2;
	/// <summary>
	/// Target the counter must reach; it also picks the text form passed to Localization.GetText,
	/// as limit &gt; 1.
	/// </summary>
	private int limit;
	private int id;

	public Achievement(int _id, MissionManagement.Values _value, MissionManagement.Specific _specific, int _limit)
	{
		this.id = _id;
		this.limit = _limit;
		this.specific = _specific;
		this.value = _value;
		// Must run after the assignments above, because GetCompleted reads value, specific and
		// limit.
		this.PreCheck();
	}

	public int GetVal()
	{
		return Achievements.GetValue(this.value, this.specific);
	}

	public bool GetCompleted()
	{
		// For these two values an available pet 4 counts as done without reading the counter. In
		// that case lastValue2 is left unchanged.
		if ((this.value == MissionManagement.Values.GreenFire || this.value == MissionManagement.Values.LifetimeGreenfire) && PetStats.PetAvailable(4))
		{
			return true;
		}
		// Completion is inclusive: with limit 10, a value of 10 already counts as done.
		int val = this.GetVal();
		this.lastValue2 = (val >= this.limit);
		return val >= this.limit;
	}

	public void PreCheck()
	{
		// Keeps the state from the moment of the call. Later GetCompleted calls update only
		// lastValue2, so this field changes only when PreCheck runs again.
		this.lastValue = this.GetCompleted();
	}

	public string TypeToDescription()
	{
		// A value missing from the switch logs an error and carries on with id 0.
		int textId = 0;
		switch (this.value)
		{
		case MissionManagement.Values.LifetimeGames:
			textId = 0x133;
			break;
		case MissionManagement.Values.LifetimeSavemes:
			textId = 0x93;
			break;
		case MissionManagement.Values.Pets:
			textId = 0xa2;
			break;
		case MissionManagement.Values.Metros:
			textId = 0x8c;
			break;
		case MissionManagement.Values.Facebook:
			textId = 0x134;
			break;
		case MissionManagement.Values.Twitter:
			textId = 0x135;
			break;
		case MissionManagement.Values.Rate:
			textId = 0x136;
			break;
		case MissionManagement.Values.Level:
			textId = 0x137;
			break;
		case MissionManagement.Values.LifetimeMetros:
			textId = 0x94;
			break;
		case MissionManagement.Values.LifetimeDestroys:
			textId = 0x91;
			break;
		case MissionManagement.Values.LifetimeKills:
			textId = 0x90;
			break;
		case MissionManagement.Values.LifetimePowerups:
			textId = 0x97;
			break;
		case MissionManagement.Values.LifetimeSouls:
			textId = 0x95;
			break;
		case MissionManagement.Values.LifetimeFeathers:
			textId = 0x8f;
			break;
		case MissionManagement.Values.LifetimePinatas:
			textId = 0x92;
			break;
		case MissionManagement.Values.LifetimeGreenfire:
			textId = 0x9e;
			break;
		case MissionManagement.Values.GetPremiumPet:
			textId = 0x13f;
			break;
		case MissionManagement.Values.PowerupSlots:
			textId = 0x13e;
			break;
		case MissionManagement.Values.CheckedCredits:
			textId = 0x13d;
			break;
		case MissionManagement.Values.DaysPlayed:
			textId = 0x196;
			break;
		default:
			UnityEngine.Debug.LogError("NOT FOUND");
			break;
		}
		string description = Localization.GetText(textId, this.limit > 1);
		// Example: limit 5 turns "{0}" into "5". Only the Rate text also gets its {2} placeholder
		// filled, with the text from id 0x13c.
		description = description.Replace("{0}", this.limit.ToString());
		if (this.value == MissionManagement.Values.Rate)
		{
			string gameName = Localization.GetText(0x13c, false);
			description = description.Replace("{2}", gameName);
		}
		return description + this.GetSecondary();
	}

	public string GetSecondary()
	{
		int textId = 0;
		// Kill counters use the first table, where Specific.None still yields a qualifier. Every
		// other value uses the second table, where None gives id 0.
		if (this.value == MissionManagement.Values.Kills || this.value == MissionManagement.Values.LifetimeKills)
		{
			switch (this.specific)
			{
			case MissionManagement.Specific.None:
				textId = 0x33;
				break;
			case MissionManagement.Specific.Demon:
				textId = 0x34;
				break;
			case MissionManagement.Specific.Elemental:
				textId = 0x35;
				break;
			case MissionManagement.Specific.Succubus:
				textId = 0x36;
				break;
			case MissionManagement.Specific.Gargoyle:
				textId = 0x37;
				break;
			}
		}
		else
		{
			switch (this.specific)
			{
			case MissionManagement.Specific.None:
				textId = 0;
				break;
			case MissionManagement.Specific.GreedorEnvy:
				textId = 0xa4;
				break;
			case MissionManagement.Specific.SlothorPride:
				textId = 0xa5;
				break;
			case MissionManagement.Specific.GluttonyorLust:
				textId = 0xa6;
				break;
			case MissionManagement.Specific.NoShield:
				textId = 0xa7;
				break;
			case MissionManagement.Specific.NoSavemes:
				textId = 0xa8;
				break;
			case MissionManagement.Specific.Wrath:
				textId = 0x1d3;
				break;
			case MissionManagement.Specific.Greed:
				textId = 0x1d4;
				break;
			case MissionManagement.Specific.Envy:
				textId = 0x1d5;
				break;
			case MissionManagement.Specific.Lust:
				textId = 0x1d6;
				break;
			case MissionManagement.Specific.Sloth:
				textId = 0x1d7;
				break;
			case MissionManagement.Specific.Pride:
				textId = 0x1d8;
				break;
			case MissionManagement.Specific.Gluttony:
				textId = 0x1d9;
				break;
			}
		}
		string result = string.Empty;
		// A specific missing from the chosen table also leaves id 0, so no suffix is added. For
		// example, Kills with Wrath gets none.
		if (textId > 0)
		{
			// The leading space separates the qualifier from the main description it is appended
			// to.
			result = " " + Localization.GetText(textId, this.limit > 1);
		}
		return result;
	}

	public int NumLeft()
	{
		// Goes negative once the goal is passed: limit 10 with value 12 gives -2.
		return this.limit - this.GetVal();
	}

	public float GetPercent()
	{
		// Example: value 5 with limit 10 gives 0.5. A value of 15 gives 1.5, which is clamped to
		// 1.
		return Mathf.Clamp01((float)this.GetVal() / (float)this.limit);
	}
}
