using UnityEngine;

/// <summary>
/// One goal of the mission list or the daily mission: reach a goal of a tracked value, in a single
/// run or added up over runs, maybe under a condition (the specific). It holds its own progress;
/// the owner stores it.
/// </summary>
public class Mission
{
	public MissionManagement.Values type;

	public MissionManagement.Specific specific;

	public bool completed;

	private int id;

	private int goal;

	private int progress;

	// Progress before the last commit, where result animations start.
	private int lastProgress;

	// What the bar shows for the last processed run: that run's own value for single-run goals.
	private int visualProgress;

	// Title template: "Mission {0}".
	private const int titleText = 159;

	public Mission(int _id, MissionManagement.Values _type, MissionManagement.Specific _specific, int _goal, int _progress)
	{
		this.id = _id;
		this.type = _type;
		this.specific = _specific;
		this.goal = _goal;
		this.progress = _progress;
		this.lastProgress = _progress;
		this.visualProgress = _progress;
		this.completed = (_progress >= _goal);
	}

	public int GetID()
	{
		return this.id;
	}

	public int GetStoredProgress()
	{
		return this.progress;
	}

	/// <summary>
	/// Takes the stored progress again, as after a cloud merge.
	/// </summary>
	public void Reload(int _progress)
	{
		this.progress = this.lastProgress = this.visualProgress = _progress;
		this.completed = (_progress >= this.goal);
	}

	public Mission MClone()
	{
		return (Mission)this.MemberwiseClone();
	}

	/// <summary>
	/// Goals added up over runs; the others count the best single run.
	/// </summary>
	private bool IsCumulative()
	{
		switch (this.type)
		{
		case MissionManagement.Values.LifetimeGames:
		case MissionManagement.Values.LifetimeSavemes:
		case MissionManagement.Values.LifetimeMetros:
		case MissionManagement.Values.LifetimeDestroys:
		case MissionManagement.Values.LifetimeKills:
		case MissionManagement.Values.LifetimePowerups:
		case MissionManagement.Values.LifetimeSouls:
		case MissionManagement.Values.LifetimeFeathers:
		case MissionManagement.Values.LifetimePinatas:
		case MissionManagement.Values.LifetimeGreenfire:
			return true;
		}
		return false;
	}

	/// <summary>
	/// Goals about one run, read from the session; the rest (pets, level, days played, ...) are read
	/// from the stored statistics.
	/// </summary>
	private bool IsRun()
	{
		switch (this.type)
		{
		case MissionManagement.Values.Points:
		case MissionManagement.Values.Metros:
		case MissionManagement.Values.Souls:
		case MissionManagement.Values.Feathers:
		case MissionManagement.Values.Kills:
		case MissionManagement.Values.OpenPortal:
		case MissionManagement.Values.GreenFire:
			return true;
		}
		return this.IsCumulative();
	}

	/// <summary>
	/// Takes a run into account (a null session is an empty run). A preview only changes this copy;
	/// otherwise the previous progress is kept as the last progress first. Completion is never
	/// undone.
	/// </summary>
	public void ProcessSafe(Session _session, bool _preview)
	{
		int value;
		int newProgress;
		if (!this.IsRun())
		{
			value = Achievements.GetValue(this.type, this.specific);
			newProgress = Mathf.Max(this.progress, value);
		}
		else
		{
			value = MissionManagement.GetRunValue(_session, this.type, this.specific);
			newProgress = this.IsCumulative() ? (this.progress + value) : Mathf.Max(this.progress, value);
		}
		if (!_preview)
		{
			this.lastProgress = this.progress;
		}
		if (!this.completed)
		{
			this.progress = newProgress;
		}
		this.visualProgress = (this.IsRun() && !this.IsCumulative()) ? value : this.progress;
		if (this.progress >= this.goal)
		{
			this.completed = true;
		}
	}

	public float GetProgress()
	{
		if (this.completed)
		{
			return 1f;
		}
		return Mathf.Clamp01((float)this.progress / (float)this.goal);
	}

	public float GetProgressVisual()
	{
		if (this.completed)
		{
			return 1f;
		}
		return Mathf.Clamp01((float)this.visualProgress / (float)this.goal);
	}

	public float GetLastProgress()
	{
		return Mathf.Clamp01((float)this.lastProgress / (float)this.goal);
	}

	public string GetTitle()
	{
		return Localization.GetText(Mission.titleText, false).Replace("{0}", (this.id + 1).ToString());
	}

	/// <summary>
	/// Achievement's template for the values it describes; the goals only a run has take their
	/// own template, followed by Achievement's text of the specific.
	/// </summary>
	public string GetDescription()
	{
		Achievement template = new Achievement(this.id, this.type, this.specific, this.goal);
		int textId = 0;
		switch (this.type)
		{
		case MissionManagement.Values.Points:
			textId = 141;
			break;
		case MissionManagement.Values.Souls:
			textId = 142;
			break;
		case MissionManagement.Values.Feathers:
			textId = 150;
			break;
		case MissionManagement.Values.Kills:
			textId = 152;
			break;
		case MissionManagement.Values.OpenPortal:
			textId = 153;
			break;
		case MissionManagement.Values.GreenFire:
			textId = 154;
			break;
		case MissionManagement.Values.OpenPinatas:
			textId = 155;
			break;
		case MissionManagement.Values.Characters:
			textId = 156;
			break;
		case MissionManagement.Values.UnlockedColors:
			textId = 157;
			break;
		default:
			return template.TypeToDescription();
		}
		return Localization.GetText(textId, this.goal > 1).Replace("{0}", this.goal.ToString()) + template.GetSecondary();
	}
}
