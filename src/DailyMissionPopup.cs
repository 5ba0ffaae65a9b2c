using UnityEngine.UI;

/// <summary>
/// Third step after a run: when today's daily mission was just completed, pays its reward and
/// announces it; then on to the level rewards.
/// </summary>
public class DailyMissionPopup : Section
{
	public static void CheckPost()
	{
		if (DailyMission.Collect())
		{
			StoreGeneral.instance.dailyMissionPopup_C.Show();
		}
		else
		{
			LevelRewardPopup.Check();
		}
	}

	/// <summary>
	/// The mission and its reward, worded as the pause screen's daily card does.
	/// </summary>
	public override void Show()
	{
		base.Show();
		Audio.instance.Play(Audio.Clips.Mission);
		DailyMission.Reward reward = DailyMission.GetDailyMission().reward;
		string prize = string.Empty;
		switch (reward.type)
		{
		case DailyMission.RewardTypes.Coins:
			prize = Localization.GetText(12).ToUpper();
			break;
		case DailyMission.RewardTypes.Runes:
			prize = Localization.GetText(386).ToUpper();
			break;
		case DailyMission.RewardTypes.Pinatas:
			prize = Localization.GetText(102).ToUpper();
			break;
		}
		transform.Find("description").GetComponent<Text>().text = DailyMission.currentMission.GetDescription();
		transform.Find("reward").GetComponent<Text>().text = Localization.GetText(404).Replace("{0}", reward.quantity.ToString()).Replace("{1}", prize);
	}

	public void Continue()
	{
		Audio.instance.Play(Audio.Clips.Button);
		Hide();
		LevelRewardPopup.Check();
	}
}
