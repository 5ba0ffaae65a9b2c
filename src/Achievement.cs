using UnityEngine;

/// <summary>
/// A goal that is met once its tracked value reaches the limit; the value itself is read from
/// Achievements each time, not stored here.
/// </summary>
public class Achievement
{
	public MissionManagement.Values value;
	public MissionManagement.Specific specific;
	public bool lastValue;
	public bool lastValue2;
	private int limit;
	private int id;

	public Achievement(int _id, MissionManagement.Values _value, MissionManagement.Specific _specific, int _limit)
	{
		this.id = _id;
		this.limit = _limit;
		this.specific = _specific;
		this.value = _value;
		// Records the completion state at construction so a later GetCompleted call can be
		// compared against it to detect a newly finished goal.
		this.PreCheck();
	}

	public int GetVal()
	{
		int value = Achievements.GetValue(this.value, this.specific);
		return value;
	}

	public bool GetCompleted()
	{
		// Both green-fire goals count as done as soon as pet 4 is available, whatever the tracked
		// value is.
		if ((this.value == MissionManagement.Values.GreenFire || this.value == MissionManagement.Values.LifetimeGreenfire) && PetStats.PetAvailable(4))
		{
			return true;
		}
		int val = this.GetVal();
		// lastValue2 is refreshed on every check, while lastValue is set only by PreCheck.
		this.lastValue2 = (val >= this.limit);
		return val >= this.limit;
	}

	public void PreCheck()
	{
		this.lastValue = this.GetCompleted();
	}

	/// <summary>
	/// Builds the text from a localized template with the limit put in for "{0}", then appends the
	/// localized secondary text.
	/// </summary>
	public string TypeToDescription()
	{
		int num = 0;
		string text = string.Empty;
		switch (this.value)
		{
		case MissionManagement.Values.LifetimeGames:
			num = 0x133;
			break;
		case MissionManagement.Values.LifetimeSavemes:
			num = 0x93;
			break;
		case MissionManagement.Values.Pets:
			num = 0xa2;
			break;
		case MissionManagement.Values.Metros:
			num = 0x8c;
			break;
		case MissionManagement.Values.Facebook:
			num = 0x134;
			break;
		case MissionManagement.Values.Twitter:
			num = 0x135;
			break;
		case MissionManagement.Values.Rate:
			num = 0x136;
			break;
		case MissionManagement.Values.Level:
			num = 0x137;
			break;
		case MissionManagement.Values.LifetimeMetros:
			num = 0x94;
			break;
		case MissionManagement.Values.LifetimeDestroys:
			num = 0x91;
			break;
		case MissionManagement.Values.LifetimeKills:
			num = 0x90;
			break;
		case MissionManagement.Values.LifetimePowerups:
			num = 0x97;
			break;
		case MissionManagement.Values.LifetimeSouls:
			num = 0x95;
			break;
		case MissionManagement.Values.LifetimeFeathers:
			num = 0x8f;
			break;
		case MissionManagement.Values.LifetimePinatas:
			num = 0x92;
			break;
		case MissionManagement.Values.LifetimeGreenfire:
			num = 0x9e;
			break;
		case MissionManagement.Values.GetPremiumPet:
			num = 0x13f;
			break;
		case MissionManagement.Values.PowerupSlots:
			num = 0x13e;
			break;
		case MissionManagement.Values.CheckedCredits:
			num = 0x13d;
			break;
		case MissionManagement.Values.DaysPlayed:
			num = 0x196;
			break;
		default:
			// An unmapped value leaves the text id at 0 and the lookup still goes ahead.
			UnityEngine.Debug.LogError("NOT FOUND");
			break;
		}
		// The second argument picks the plural form whenever the limit is above 1.
		string text2 = Localization.GetText(num, this.limit > 1);
		text2 = text2.Replace("{0}", this.limit.ToString());
		if (this.value == MissionManagement.Values.Rate)
		{
			// Only the Rate template has a "{2}" slot, filled with a separate localized string.
			int num2 = 0x13c;
			string text3 = Localization.GetText(num2, false);
			text2 = text2.Replace("{2}", text3);
		}
		text = this.GetSecondary();
		string result = text2 + text;
		return result;
	}

	public string GetSecondary()
	{
		int num = 0;
		// Kill goals read the specific as an enemy type and every other goal reads it as a sin or
		// condition, so the same specific maps to different text ids per branch.
		if (this.value == MissionManagement.Values.Kills || this.value == MissionManagement.Values.LifetimeKills)
		{
			switch (this.specific)
			{
			case MissionManagement.Specific.None:
				num = 0x33;
				break;
			case MissionManagement.Specific.Demon:
				num = 0x34;
				break;
			case MissionManagement.Specific.Elemental:
				num = 0x35;
				break;
			case MissionManagement.Specific.Succubus:
				num = 0x36;
				break;
			case MissionManagement.Specific.Gargoyle:
				num = 0x37;
				break;
			}
		}
		else
		{
			switch (this.specific)
			{
			case MissionManagement.Specific.None:
				num = 0;
				break;
			case MissionManagement.Specific.GreedorEnvy:
				num = 0xa4;
				break;
			case MissionManagement.Specific.SlothorPride:
				num = 0xa5;
				break;
			case MissionManagement.Specific.GluttonyorLust:
				num = 0xa6;
				break;
			case MissionManagement.Specific.NoShield:
				num = 0xa7;
				break;
			case MissionManagement.Specific.NoSavemes:
				num = 0xa8;
				break;
			case MissionManagement.Specific.Wrath:
				num = 0x1d3;
				break;
			case MissionManagement.Specific.Greed:
				num = 0x1d4;
				break;
			case MissionManagement.Specific.Envy:
				num = 0x1d5;
				break;
			case MissionManagement.Specific.Lust:
				num = 0x1d6;
				break;
			case MissionManagement.Specific.Sloth:
				num = 0x1d7;
				break;
			case MissionManagement.Specific.Pride:
				num = 0x1d8;
				break;
			case MissionManagement.Specific.Gluttony:
				num = 0x1d9;
				break;
			}
		}
		string result = string.Empty;
		// An id of 0 means no secondary text, so nothing is appended, not even the leading space.
		if (num > 0)
		{
			result = " " + Localization.GetText(num, this.limit > 1);
		}
		return result;
	}

	public int NumLeft()
	{
		// Goes negative once the value passes the limit.
		int result = this.limit - this.GetVal();
		return result;
	}

	public float GetPercent()
	{
		// Clamped so an overshoot shows as 100%; with a limit of 0 the division gives infinity or
		// NaN before the clamp.
		float result = Mathf.Clamp01((float)this.GetVal() / (float)this.limit);
		return result;
	}
}
