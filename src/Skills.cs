/*
 * Defines twelve upgradeable skills, the stat table for each of their levels, their purchase
 * rules, and the gameplay values their saved levels produce. Initialize builds skillChart, one
 * seven-entry Level array per skill in enum order, and then fetches the saved "sklevel"
 * PrefIntArray. Every other method indexes both of these by (int)Skill, so Initialize must run
 * first and the chart order must follow the enum. A saved level of 0 means nothing bought and maps
 * to a basic level; levels 1 to 7 read the chart at level-1.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Skills
{
	/// <summary>
	/// Enum values double as indices into skillChart, levels.prefs and the basic level table, so
	/// adding or reordering members means changing all three.
	/// </summary>
	public enum Skill
	{
		Thunder = 0,
		StartDash = 1,
		SoulValue = 2,
		Magnet = 3,
		Wings = 4,
		Shield = 5,
		FinalDash = 6,
		PowerupFrequency = 7,
		ComboBonus = 8,
        Wheel = 9,
        Energy = 10,
        FeverTime = 11,
    }

	/// <summary>
	/// Loops over levels.prefs run to this count, so it must match the number of enum members and
	/// charts.
	/// </summary>
	public const int skillNum = 12;
	
	/// <summary>
	/// UI-facing snapshot of one skill, built by GetInfo from a Level plus unlock and max state.
	/// </summary>
	public struct VisualInfo
	{
		public string title;
		public string description;
        public string unlockDescription;
		public int lvl;				// indexed 1
		public int cost;
		public bool feathers;
		public bool unlocked;
		public bool available;
		public bool maxed;
	}

	/// <summary>
	/// One row of a skill chart; title and text are ids passed to Localization.GetText, value and
	/// secondaryValue feed the getters below, and skill and level are filled in by GetLevel rather
	/// than stored in the table.
	/// </summary>
	public struct Level
	{	
        public int title;
        public int text;
		public int discount;
		public float value;
		public int cost;
		public int visualValue;
		public float secondaryValue;
		public bool currencyFeather;
		
		public Skill skill;
		public int level;
    }

	/// <summary>
	/// One Level array per skill in enum order, each with seven levels; null until Initialize runs.
	/// </summary>
	private static List<Level[]> skillChart;
	/// <summary>
	/// Each element's content is the number of levels bought for that skill, from 0 up to the chart
	/// length.
	/// </summary>
	public static PrefIntArray levels;
    /// <summary>
    /// Fever seconds before upgrades and pet bonuses are added.
    /// </summary>
    public const float baseFever = 7f;


    /// <summary>
    /// For character skills the result is whatever Stats.CharacterUnlocked returns for that
    /// character; skills with no character give true.
    /// </summary>
    public static bool Blocked(Skill _skill)
    {
        bool blocked = false;      
        int c = SkillCharacter(_skill);
        if (c != -1)
            blocked = Stats.CharacterUnlocked(c); 
        else
            blocked = true;

        return blocked;
    }

    /// <summary>
    /// Maps the seven character skills to character indices 0 to 6 and every other skill to -1;
    /// CharacterSkill is its inverse, so the two switches must change together.
    /// </summary>
    public static int SkillCharacter(Skill _skill)
    {
        int b = -1;

        switch (_skill)
        {
            case Skill.FinalDash:
                b = 5;
                break;
            case Skill.Magnet:
                b = 6;
                break;
            case Skill.Shield:
                b = 4;
                break;
            case Skill.SoulValue:
                b = 1;
                break;
            case Skill.StartDash:
                b = 2;
                break;
            case Skill.Thunder:
                b = 0;
                break;
            case Skill.Wings:
                b = 3;
                break;
        }
        return b;
    }

    /// <summary>
    /// Returns the skill as an int for characters 0 to 6 and -1 for any other index.
    /// </summary>
    public static int CharacterSkill(int _character)
    {
        int s = -1;
        switch (_character)
        {
            case 5:
                s = (int)Skill.FinalDash;
                break;
            case 6:
                s = (int)Skill.Magnet;
                break;
            case 4:
                s = (int)Skill.Shield;
                break;
            case 1:
                s = (int)Skill.SoulValue;
                break;
            case 2:
                s = (int)Skill.StartDash;
                break;
            case 0:
                s = (int)Skill.Thunder;
                break;
            case 3:
                s = (int)Skill.Wings;
                break;
        }
        return s;
    }

    /// <summary>
    /// Used when a skill has level 0; titles and texts are set but value, cost and discount are
    /// zero, and level stays 0. The table is rebuilt on every call, and an index outside 0 to 11
    /// throws IndexOutOfRangeException.
    /// </summary>
    public static Level GetBasicLevel(int _skill)
    {
        Level[] basicLevels =
        {
            new Level { title = 24, text = 476, discount = 0,  value = 0f, cost = 0,  currencyFeather = false},    // thunder          (1)
            new Level { title = 23, text = 483, discount = 0,  value = 0f, cost = 0,  currencyFeather = false},    // Initial Dash     (2)
            new Level { title = 25, text = 485, discount = 0,  value = 0f, cost = 0,  currencyFeather = false},    // soul             (3)
            new Level { title = 26, text = 484, discount = 0,  value = 0f, cost = 0,  currencyFeather = false},    // mag              (4)
            new Level { title = 27, text = 486, discount = 0,  value = 0f, cost = 0,  currencyFeather = false},    // wings            (5)
            new Level { title = 28, text = 477, discount = 0,  value = 0f, cost = 0, currencyFeather = false},     // shield           (6)
            new Level { title = 29, text = 487, discount = 0,  value = 0f, cost = 0,  currencyFeather = false},    // final dash       (7)
            new Level { title = 30, text = 478, discount = 0,  value = 0f, cost = 0,  currencyFeather = false},    // powerup freq     (8)
            new Level { title = 31, text = 479, discount = 0,  value = 0f, cost = 0,  currencyFeather = false},    // combo bonus      (9)
            new Level { title = 33, text = 481, discount = 0,  value = 0f, cost = 0,  currencyFeather = false},    // wheel            (10)
            new Level { title = 32, text = 480, discount = 0,  value = 0f, cost = 0,  currencyFeather = false},    // energy           (11)
            new Level { title = 21, text = 482, discount = 0,  value = 0f, cost = 0,  currencyFeather = false},    // fever time       (12)
        };

        return basicLevels[_skill];
    }

	/// <summary>
	/// Must run before any other member here, since all of them read skillChart or levels.
	/// </summary>
	public static void Initialize()
	{
		skillChart = new List<Level[]>();

		// Each chart has seven levels; the last one or two cost feathers (currencyFeather true)
		// and the others cost souls.
		skillChart.Add (new Level[]	// thunder ok       (1)
        {
			new Level { title = 24, text = 120, discount = 0,  value = 10f, cost = 1000,  currencyFeather = false},
			new Level { title = 24, text = 120, discount = 0,  value = 20f, cost = 2500,  currencyFeather = false},
			new Level { title = 24, text = 120, discount = 0,  value = 30f, cost = 5000,  currencyFeather = false},
			new Level { title = 24, text = 120, discount = 0,  value = 40f, cost = 10000,  currencyFeather = false},
			new Level { title = 24, text = 120, discount = 0,  value = 50f, cost = 20000,  currencyFeather = false},
			new Level { title = 24, text = 120, discount = 0,  value = 75f, cost = 50000,  currencyFeather = false},
			new Level { title = 24, text = 120, discount = 0,  value = 100f, cost = 40,  currencyFeather = true},
		});
		
		skillChart.Add (new Level[]	// Initial Dash		(2)
		{		
			new Level { title = 23, text = 119, discount = 0,  value = 200f, cost = 500,  currencyFeather = false},
			new Level { title = 23, text = 119, discount = 0,  value = 400f, cost = 1000,  currencyFeather = false},
			new Level { title = 23, text = 119, discount = 0,  value = 600f, cost = 2500,  currencyFeather = false},
			new Level { title = 23, text = 119, discount = 0,  value = 800f, cost = 5000,  currencyFeather = false},
			new Level { title = 23, text = 119, discount = 0,  value = 1000f, cost = 10000,  currencyFeather = false},
			new Level { title = 23, text = 119, discount = 0,  value = 1250f, cost = 25000,  currencyFeather = false},
			new Level { title = 23, text = 119, discount = 0,  value = 1500f, cost = 40,  currencyFeather = true}
		});
		
		// Value falls from 2000 to 1000 and secondaryValue is -1 for the first three levels, so
		// GetValueDist3 returns -1 up to level 3 just as it does with no upgrade.
		skillChart.Add (new Level[]	// soul     (3)
        {
			new Level { title = 25, text = 121, discount = 0,  value = 2000f, secondaryValue = -1, cost = 250,  currencyFeather = false},
			new Level { title = 25, text = 121, discount = 0,  value = 1500f, secondaryValue = -1, cost = 500,  currencyFeather = false},
			new Level { title = 25, text = 121, discount = 0,  value = 1000f, secondaryValue = -1, cost = 1000,  currencyFeather = false},
			new Level { title = 25, text = 122, discount = 0,  value = 1000f, secondaryValue = 3500, cost = 2500,  currencyFeather = false},
			new Level { title = 25, text = 122, discount = 0,  value = 1000f, secondaryValue = 3000, cost = 5000,  currencyFeather = false},
			new Level { title = 25, text = 122, discount = 0,  value = 1000f, secondaryValue = 2500, cost = 10000,  currencyFeather = false},
			new Level { title = 25, text = 122, discount = 0,  value = 1000f, secondaryValue = 2000, cost = 25,  currencyFeather = true}
		});
		
		skillChart.Add (new Level[]	// magets   (4)
        {		
			new Level { title = 26, text = 120, discount = 0,  value = 10f, cost = 1000,  currencyFeather = false},
			new Level { title = 26, text = 120, discount = 0,  value = 20f, cost = 2500,  currencyFeather = false},
			new Level { title = 26, text = 120, discount = 0,  value = 30f, cost = 5000,  currencyFeather = false},
			new Level { title = 26, text = 120, discount = 0,  value = 40f, cost = 10000,  currencyFeather = false},
			new Level { title = 26, text = 120, discount = 0,  value = 50f, cost = 20000,  currencyFeather = false},
			new Level { title = 26, text = 120, discount = 0,  value = 75f, cost = 50000,  currencyFeather = false},
			new Level { title = 26, text = 120, discount = 0,  value = 100f, cost = 40,  currencyFeather = true}
		});
		
		skillChart.Add (new Level[]	// wings    (5)
        {
			new Level { title = 27, text = 120, discount = 0,  value = 10f, cost = 1000,  currencyFeather = false},
			new Level { title = 27, text = 120, discount = 0,  value = 20f, cost = 2500,  currencyFeather = false},
			new Level { title = 27, text = 120, discount = 0,  value = 30f, cost = 5000,  currencyFeather = false},
			new Level { title = 27, text = 120, discount = 0,  value = 40f, cost = 10000,  currencyFeather = false},
			new Level { title = 27, text = 120, discount = 0,  value = 50f, cost = 20000,  currencyFeather = false},
			new Level { title = 27, text = 120, discount = 0,  value = 75f, cost = 50000,  currencyFeather = false},
			new Level { title = 27, text = 120, discount = 0,  value = 100f, cost = 40,  currencyFeather = true}
		});
		
		// Shield values fall from 60 to 20 and GetShieldRegeneration returns them unchanged.
		skillChart.Add (new Level[]	// shield   (6)
        {		
			new Level { title = 28, text = 125, discount = 0,  value = 60f, cost = 2500,  currencyFeather = false},
			new Level { title = 28, text = 125, discount = 0,  value = 55f, cost = 5000,  currencyFeather = false},
			new Level { title = 28, text = 125, discount = 0,  value = 50f, cost = 10000,  currencyFeather = false},
			new Level { title = 28, text = 125, discount = 0,  value = 45f, cost = 20000,  currencyFeather = false},
			new Level { title = 28, text = 125, discount = 0,  value = 40f, cost = 40000,  currencyFeather = false},
			new Level { title = 28, text = 125, discount = 0,  value = 30f, cost = 40,  currencyFeather = true},
			new Level { title = 28, text = 125, discount = 0,  value = 20f, cost = 50,  currencyFeather = true}
        });

        skillChart.Add (new Level[]	// fdash    (7)
        {
            new Level { title = 29, text = 119, discount = 0,  value = 200f, cost = 1000,  currencyFeather = false},
            new Level { title = 29, text = 119, discount = 0,  value = 400f, cost = 2500,  currencyFeather = false},
            new Level { title = 29, text = 119, discount = 0,  value = 600f, cost = 5000,  currencyFeather = false},
            new Level { title = 29, text = 119, discount = 0,  value = 800f, cost = 10000,  currencyFeather = false},
            new Level { title = 29, text = 119, discount = 0,  value = 1000f, cost = 20000,  currencyFeather = false},
            new Level { title = 29, text = 119, discount = 0,  value = 1250f, cost = 50000,  currencyFeather = false},
            new Level { title = 29, text = 119, discount = 0,  value = 1500f, cost = 40,  currencyFeather = true}
        });
		
		skillChart.Add (new Level[]	// power up up   (8)
        {		
			new Level { title = 30, text = 126, discount = 0,  value = 10f, cost = 2500,  currencyFeather = false},
			new Level { title = 30, text = 126, discount = 0,  value = 15f, cost = 5000,  currencyFeather = false},
			new Level { title = 30, text = 126, discount = 0,  value = 20f, cost = 10000,  currencyFeather = false},
			new Level { title = 30, text = 126, discount = 0,  value = 25f, cost = 25000,  currencyFeather = false},
			new Level { title = 30, text = 126, discount = 0,  value = 30f, cost = 40000,  currencyFeather = false},
			new Level { title = 30, text = 126, discount = 0,  value = 40f, cost = 40,  currencyFeather = true},
			new Level { title = 30, text = 126, discount = 0,  value = 50f, cost = 50,  currencyFeather = true}
        });
		
		// Combo values from 2 to 10 replace the default rate of 1 in GetComboBonusRate.
		skillChart.Add (new Level[]	// combo bonus     (9)
        {		
			new Level { title = 31, text = 127, discount = 0,  value = 2f,  cost = 1000,  currencyFeather = false},
			new Level { title = 31, text = 127, discount = 0,  value = 3f, cost = 2500,  currencyFeather = false},
			new Level { title = 31, text = 127, discount = 0,  value = 4f, cost = 5000,  currencyFeather = false},
			new Level { title = 31, text = 127, discount = 0,  value = 5f, cost = 10000,  currencyFeather = false},
			new Level { title = 31, text = 127, discount = 0,  value = 7f, cost = 25000,  currencyFeather = false},
			new Level { title = 31, text = 127, discount = 0,  value = 9f, cost = 50000,  currencyFeather = false},
			new Level { title = 31, text = 127, discount = 0,  value = 10f, cost = 40,  currencyFeather = true}
        });

        skillChart.Add (new Level[]	// wheel      (10)
        {
            new Level { title = 33, text = 129, discount = 0,  value = 10f,  cost = 5000,  currencyFeather = false},
            new Level { title = 33, text = 129, discount = 0,  value = 20f, cost = 10000,  currencyFeather = false},
            new Level { title = 33, text = 129, discount = 0,  value = 30f, cost = 25000,   currencyFeather = false},
            new Level { title = 33, text = 129, discount = 0,  value = 40f, cost = 40000,  currencyFeather = false},
            new Level { title = 33, text = 129, discount = 0,  value = 50f, cost = 90000,  currencyFeather = false},
            new Level { title = 33, text = 129, discount = 0,  value = 70f, cost = 40,  currencyFeather = true},
            new Level { title = 33, text = 129, discount = 0,  value = 100f, cost = 50,  currencyFeather = true}
        });

        skillChart.Add(new Level[]	// energy      (11)
        {
            new Level { title = 32, text = 128, discount = 0,  value = 10f,  cost = 2500,  currencyFeather = false},
            new Level { title = 32, text = 128, discount = 0,  value = 15f, cost = 5000,  currencyFeather = false},
            new Level { title = 32, text = 128, discount = 0,  value = 20f, cost = 10000,   currencyFeather = false},
            new Level { title = 32, text = 128, discount = 0,  value = 25f, cost = 25000,  currencyFeather = false},
            new Level { title = 32, text = 128, discount = 0,  value = 30f, cost = 40000,  currencyFeather = false},
            new Level { title = 32, text = 128, discount = 0,  value = 35f, cost = 40,  currencyFeather = true},
            new Level { title = 32, text = 128, discount = 0,  value = 40f, cost = 50,  currencyFeather = true}
        });

        skillChart.Add (new Level[]	// fever time      (12)
        {		
			new Level { title = 21, text = 117, discount = 0,  value = 0.5f,  cost = 5000,  currencyFeather = false},
			new Level { title = 21, text = 117, discount = 0,  value = 1f, cost = 10000,  currencyFeather = false},
			new Level { title = 21, text = 117, discount = 0,  value = 1.5f, cost = 25000,  currencyFeather = false},
			new Level { title = 21, text = 117, discount = 0,  value = 2f, cost = 50000,  currencyFeather = false},
			new Level { title = 21, text = 117, discount = 0,  value = 3f, cost = 90000,  currencyFeather = false},
			new Level { title = 21, text = 117, discount = 0,  value = 4f, cost = 40,  currencyFeather = true},
			new Level { title = 21, text = 117, discount = 0,  value = 5f, cost = 50,  currencyFeather = true}
        });

		// Levels are fetched only after the chart exists, because the getters read both together.
		Load();
    }

	/// <summary>
	/// Sums levels bought across all skills; with every skill at level 7 this gives 12 * 7 = 84.
	/// </summary>
	public static int GetTotalUpgradeCount()
	{
        int total = 0;

        for (int i = 0; i < skillNum; i++)
        {
            total += levels.prefs[i].content;
        }

        return total;
	}
	
	/// <summary>
	/// The cast uses as, so a pref of another type leaves levels null.
	/// </summary>
	private static void Load ()
	{
        levels = SaveCentral.GetPref("sklevel") as PrefIntArray;
	}
	
	/// <summary>
	/// Levels are 1-based here: level 3 reads chart entry 2. Level is a struct, so setting skill
	/// and level changes only the returned copy, never the chart.
	/// </summary>
	private static Level GetLevel(Skill _skill, int _level)
	{
		if(_level == 0)
		{
			Debug.LogError("ERR getlevel0 " + _skill);
			return new Level();
		}
		
		var l = skillChart[(int)_skill][_level-1];
		l.skill = _skill;
		l.level = _level;
		return l;
	}

	/// <summary>
	/// A level of 0 returns the zero-valued basic level, so callers never pass 0 to GetLevel.
	/// </summary>
	public static Level GetCurrentLevel(Skill _skill)
	{
		if(levels.prefs[(int)_skill].content == 0)
        {
            return GetBasicLevel((int)_skill);
        }
        
        return GetLevel(_skill, levels.prefs[(int)_skill].content);		
	}

    /// <summary>
    /// The 7 matches the chart length each skill has.
    /// </summary>
    public static int MaxedSkills()
    {
        int maxed = 0;
        for(int i = 0; i < skillNum; i++)
        {
            if(levels.prefs[i].content >= 7)
            {
                maxed++;
            }
        }
        return maxed;
    }
	
	/// <summary>
	/// Level 3 bought gives GetLevel(level 4), which reads chart entry 3; at the chart length it
	/// logs an error and returns a default Level.
	/// </summary>
	private static Level GetNextLevel(Skill _skill)
	{
		if(levels.prefs[(int)_skill].content >= skillChart[(int)_skill].Length)
		{
			Debug.LogError("ERR get beyond Maxlevel " + _skill);
			return new Level();
		}
		
		return GetLevel(_skill, levels.prefs[(int)_skill].content+1);
	}
	
	/// <summary>
	/// Fraction of levels bought, for example 3 of 7 gives about 0.43.
	/// </summary>
	public static float SkillProgress(Skill _skill)
	{
		return (float)levels.prefs[(int)_skill].content / skillChart[(int)_skill].Length;
	}

	/// <summary>
	/// Returns false when the skill is maxed or the balance is too low, leaving everything
	/// unchanged; otherwise it spends the next level's cost in its currency, stores that level, and
	/// reports the new level to analytics.
	/// </summary>
	public static bool Buy(Skill _skill)
	{
		if(IsMax(_skill))
		{
			return false;
		}
		
		var vis = GetNextLevel(_skill);		
		int cost = vis.cost;
		bool feather = vis.currencyFeather;
		if(feather)
		{
			if(Stats.feathers < cost)
			{
				return false;
			}
		
			Stats.AddFeathers(-1 * cost);
			levels.prefs[(int)_skill].SetValue(vis.level);
			// Levels are re-fetched from SaveCentral after the value is set, so the analytics call
			// below reads the stored level.
			Load ();
			AnalyticsSS.BuyUpgrade(_skill, levels.prefs[(int)_skill].content);
			return true;
		}
		else // SOULS
		{
			if(Stats.souls < cost)
			{
				return false;
			}
		
			Stats.AddSouls(-1 * cost);
			levels.prefs[(int)_skill].SetValue(vis.level);
			Load ();
			AnalyticsSS.BuyUpgrade(_skill, levels.prefs[(int)_skill].content);
			return true;
		}
	}
	
	/// <summary>
	/// Maxed when the bought count reaches the chart length, 7 for every current skill.
	/// </summary>
	private static bool IsMax(Skill _skill)
	{
		return levels.prefs[(int)_skill].content >= skillChart[(int)_skill].Length;
	}
	
	private static string GetTitle(Level _info)
	{
		return Localization.GetText(_info.title);
	}
	
	/// <summary>
	/// "X2" is replaced before "X"; in the other order an "X2" placeholder would become the value
	/// followed by a 2. With value 1000 and secondaryValue 3500, "X ... X2" becomes "1000 ...
	/// 3500".
	/// </summary>
	private static string GetDescription(Level _info)
	{
		string desc = Localization.GetText(_info.text);
		desc = desc.Replace("X2", _info.secondaryValue.ToString());
        desc = desc.Replace("X", _info.value.ToString());
        desc = desc.Replace("Y", _info.discount.ToString());
		
		return desc;
    }

    /// <summary>
    /// For character skills, this fills placeholder {0} of text 250 with the character's upper-case
    /// name (text id 1 + character) wrapped in a rich-text colour tag from the home screen's colour
    /// list. Other skills get an empty string.
    /// </summary>
    private static string GetUnlockString(Skill _skill)
    {
        string desc = string.Empty;

        int c = SkillCharacter(_skill);
        if (c != -1)
        {
            desc = Localization.GetText(250);
            string cName = Localization.GetText(1 + c).ToUpper();
            Color color = StoreGeneral.instance.home.textColorsClear[c];
            cName = "<color=#" + Home.RGBToHex(color) + ">" + cName + "</color>";
            desc = desc.Replace("{0}", cName);
        }
        return desc;
    }

	/// <summary>
	/// With _next set this shows the level a purchase would give, unless the skill is maxed, in
	/// which case the current level is shown. At level 0 without _next, lvl is 0 and cost is 0,
	/// taken from the basic level.
	/// </summary>
	public static VisualInfo GetInfo(Skill _skill, bool _next)
	{
		bool isMax = IsMax(_skill);
		Level vis;
		if(isMax || !_next)
		{
			vis = GetCurrentLevel(_skill);
		}
		else
		{
			vis = GetNextLevel(_skill);
		}
		
		VisualInfo visInfo = new VisualInfo();
		
		visInfo.title = GetTitle(vis);
		visInfo.description = GetDescription(vis);
        visInfo.unlockDescription = GetUnlockString(_skill);
		visInfo.lvl = vis.level;
		visInfo.available = !isMax;
		visInfo.feathers = vis.currencyFeather;
		// Holds the result of Blocked, which is true for skills with no character.
		visInfo.unlocked = Blocked(_skill);
		visInfo.cost = vis.cost;
		visInfo.maxed = isMax;
		
		return visInfo;
	}
	
	/// <summary>
	/// Eight seconds scaled by the percentage value: level 3 (value 30) gives 8 * 1.3 = 10.4.
	/// </summary>
	public static float GetThunderLength()
	{
		float baseLength = 8f;
		if(levels.prefs[(int)Skill.Thunder].content > 0)
		{
			baseLength *= 1f + GetCurrentLevel(Skill.Thunder).value/100f;
        }
        
        return baseLength;
	}
	
	/// <summary>
	/// Same percentage scaling as thunder, then the pet bonus is added after scaling, so that bonus
	/// is not itself scaled.
	/// </summary>
	public static float GetMagnetLength()
	{
        float baseLength = 8f;
        
		if(levels.prefs[(int)Skill.Magnet].content > 0)
		{
			baseLength *= 1f + GetCurrentLevel(Skill.Magnet).value/100f;
		}

        baseLength += PetStats.GetMagnetismExtra(-2);
        return baseLength;
	}
	
	/// <summary>
	/// Base 5 scaled by the percentage: level 7 (value 100) gives 10, then the pet bonus is added.
	/// </summary>
	public static float GetWingLength()
	{
		float baseLength = 5f;
		if(levels.prefs[(int)Skill.Wings].content > 0)
		{
			baseLength *= 1f + GetCurrentLevel(Skill.Wings).value/100f;
		}
		baseLength += PetStats.GetWingsExtra(-2);
		return baseLength;
	}
	
	/// <summary>
	/// Returns -1 when no level is bought, otherwise the level's value as is.
	/// </summary>
	public static float GetShieldRegeneration()
    {
        float value = -1f;

		if(levels.prefs[(int)Skill.Shield].content > 0)
		{
            value = GetCurrentLevel(Skill.Shield).value;
		}
		return value;
	}
	
	/// <summary>
	/// Base distance steps up with LevelSystem.instance.metros, and the skill then removes a
	/// percentage of it: at 12000 metros the base is 1200, and level 3 (value 20) gives 1200 - 240
	/// = 960.
	/// </summary>
	public static float GetPowerupDistance()
	{
		float distance = 800f;
		
		// BASE VALUE BASED ON METRO
		if(LevelSystem.instance.metros > 15000f)
			distance = 1400f;
		else if(LevelSystem.instance.metros > 10000f)
			distance = 1200f;
		else if(LevelSystem.instance.metros > 7000f)
			distance = 1000f;
		else
			distance = 800f;
		
		if(levels.prefs[(int)Skill.PowerupFrequency].content > 0)
		{
			distance -= GetCurrentLevel(Skill.PowerupFrequency).value / 100f * distance;				
		}
		return distance;
	}
	
	/// <summary>
	/// Returns 1 with no level bought, otherwise the level's value replaces it rather than
	/// multiplying it.
	/// </summary>
	public static float GetComboBonusRate()
    {
        float value = 1f;
		if(levels.prefs[(int)Skill.ComboBonus].content > 0)
		{
            value = GetCurrentLevel(Skill.ComboBonus).value;               
        }        
        return value;
    }
    
    /// <summary>
    /// 500 plus the level's value: level 2 gives 900. With basic set, the pet bonus is left out.
    /// </summary>
    public static float GetFinalDashDistance(bool basic = false)
    {
        float result = 500f;

        if(levels.prefs[(int)Skill.FinalDash].content > 0)
        {
            result += GetCurrentLevel(Skill.FinalDash).value;
        }

        if(!basic)
        {
            result += PetStats.GetFinalDashExtra(-2);
        }

        return result;
    }

    /// <summary>
    /// Same as the final dash: 500 plus the level's value, plus the pet bonus unless basic is set.
    /// </summary>
    public static float GetInitialDashDistance(bool basic = false)
    {
        float result = 500f;
                
        if(levels.prefs[(int)Skill.StartDash].content > 0)
        {
            result += GetCurrentLevel(Skill.StartDash).value;
        }

        if(!basic)
        {
            result += PetStats.GetStartDashExtra(-2);
        }

        return result;
    }

    /// <summary>
    /// 1500 minus the level's discount; every discount in the chart is 0, so this returns 1500 with
    /// the current tables.
    /// </summary>
    public static int GetInitialDashCost()
    {
        int discount = 1500;

        if(levels.prefs[(int)Skill.StartDash].content > 0)
        {
            discount -= GetCurrentLevel(Skill.StartDash).discount;
        }

		return discount;
    }

    /// <summary>
    /// Same as the initial dash cost: 1500 minus a discount that is 0 in every chart row.
    /// </summary>
    public static int GetFinalDashCost()
    {
        int discount = 1500;

        if(levels.prefs[(int)Skill.FinalDash].content > 0)
        {
            discount -= GetCurrentLevel(Skill.FinalDash).discount;
        }

		return discount;
    }

    /// <summary>
    /// 2500 minus the shield level's discount, which is 0 in every row.
    /// </summary>
    public static int GetShieldCost()
    {
        int discount = 2500;

        if(levels.prefs[(int)Skill.Shield].content > 0)
        {
            discount -= GetCurrentLevel(Skill.Shield).discount;
        }

		return discount;
    }

	/// <summary>
	/// Returns -1 with no level bought, otherwise the soul level's value, from 2000 down to 1000.
	/// </summary>
	public static float GetValueDist2()
	{
        float dist = -1f;

        if(levels.prefs[(int)Skill.SoulValue].content > 0)
		{
            dist = GetCurrentLevel(Skill.SoulValue).value;
		}        

        return dist;
	}

    /// <summary>
    /// Returns the soul level's secondaryValue, which is -1 at levels 0 to 3.
    /// </summary>
    public static float GetValueDist3()
    {
        float dist = -1f;

		if(levels.prefs[(int)Skill.SoulValue].content > 0)
		{
            dist = GetCurrentLevel(Skill.SoulValue).secondaryValue;			
		}
        return dist;
    }

    /// <summary>
    /// A multiplier: level 7 (value 40) gives 1.4.
    /// </summary>
    public static float GetEnergyBarFillrate()
    {
        float addedPercent = 1f;
        if(levels.prefs[(int)Skill.Energy].content > 0)
		{
            addedPercent += GetCurrentLevel(Skill.Energy).value/100f;			
		}

        return addedPercent;
    }

    /// <summary>
    /// Seven seconds plus the level's value plus the pet bonus: level 2 adds 1 for 8 before the
    /// bonus.
    /// </summary>
    public static float GetFeverTime()
    {
        float seconds = baseFever;

        if(levels.prefs[(int)Skill.FeverTime].content > 0)
		{
            seconds += GetCurrentLevel(Skill.FeverTime).value;			
		}

        seconds += PetStats.GetFeverExtra(-2);

        return seconds;
    }
    
    /// <summary>
    /// _index must be 0 to 6 or the array access throws. The prize is scaled by the percentage and
    /// rounded down: index 4 (250) at level 7 (value 100) gives 500.
    /// </summary>
    public static int GetWheelPrizeValue(int _index)
    {
        int[] values = { 50, 3, 100, 10, 250, 10, 10 };

        float addedPercent = 1f;
        if(levels.prefs[(int)Skill.Wheel].content > 0)
		{
            addedPercent += GetCurrentLevel(Skill.Wheel).value/100f;			
		}

        return Mathf.FloorToInt(values[_index] * addedPercent);
    }
}
