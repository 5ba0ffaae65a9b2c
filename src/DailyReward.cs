/*
 * Shows the daily-reward panel and then hands control to SocialSins. DailyRewardStats.Initialize
 * decides whether the panel opens or SocialSins.CheckStart runs at once. Collect also ends with
 * CheckStart, so pending social rewards are settled on both paths. Refresh skins day 5 for the
 * Halloween or IsNavidad event and marks days from doStreak, while Update blinks the next day's
 * check.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyReward : Section
{

	/// <summary>
	/// Set on the first Show, so the mission clip plays only once for this panel's lifetime.
	/// </summary>
	private bool sound = false;

    public Sprite background;
    public Sprite halloweenBackground;
    public Image petVertical;
    public Image petHorizontal;

	public static void Check()
	{
		bool _check = DailyRewardStats.Initialize ();

		if (_check) 
		{
			StoreGeneral.instance.daily_C.Show ();
		} 
		else 
		{
			SocialSins.instance.CheckStart ();
		}
	}

	public override void Show()
	{
		base.Show ();

		if (!sound) 
		{
			Audio.instance.Play(Audio.Clips.Mission, 1f);
			sound = true;
		}

		Refresh ();
	}

    /// <summary>
    /// Puts the event pet in the day-5 slot; only one of the two images is active and holds the
    /// sprite, chosen by IsVeryVertical.
    /// </summary>
    private void SetupEvent(int _pet)
    {
        string _name = PetStats.GetName(_pet).ToUpper();
        _name = _name.Replace("MIIMO ", "MIIMO\n");
        transform.Find("day5_label/label_halloween").GetComponent<Text>().text = _name;

        bool _vertical = PetStats.IsVeryVertical((PetStats.PetEnum)_pet);
        petVertical.sprite = _vertical ? StoreGeneral.instance.pets[_pet] : null;
        petHorizontal.sprite = _vertical ? null : StoreGeneral.instance.pets[_pet];

        petHorizontal.gameObject.SetActive(!_vertical);
        petVertical.gameObject.SetActive(_vertical);
    }

	public void Refresh()
	{
        bool _christmas = DailyRewardStats.IsNavidad();
        bool _halloween = DailyRewardStats.IsHalloween();
        transform.Find("day5_label").GetComponent<Image>().sprite = _halloween ? halloweenBackground : background;
		transform.Find ("day5_label/pinata0").gameObject.SetActive (!_halloween && !_christmas);
		transform.Find ("day5_label/pinata1").gameObject.SetActive (!_halloween && !_christmas);
		transform.Find ("day5_label/pinata2").gameObject.SetActive (!_halloween && !_christmas);
		petHorizontal.gameObject.SetActive (false);
		petVertical.gameObject.SetActive (false);
		transform.Find ("day5_label/label_halloween").gameObject.SetActive (_halloween || _christmas);
        if (_halloween)
        {
            int _pet = DailyRewardStats.GetHalloweenPet();
            SetupEvent(_pet);
        }
        else if (_christmas)
        {
            int _pet = DailyRewardStats.GetNavidadPet();
            SetupEvent(_pet);
        }
        for (int i = 0; i < 5; ++i)
        {
            // Days 1 to doStreak+1 get a check: with doStreak 2, i = 0, 1 and 2 pass, so days 1 to
            // 3.
            transform.Find("day" + (i + 1).ToString() + "_label/check").GetComponent<Image>().enabled = i <= DailyRewardStats.doStreak;
            if (i < 4)
            {
                // Only days 1 to 4 carry prize text, shown from index doStreak on; with doStreak 2
                // the prizes of days 3 and 4 show.
                transform.Find("day" + (i + 1).ToString() + "_label/prize").GetComponent<Text>().enabled = i >= Mathf.Clamp(DailyRewardStats.doStreak, 0, 4);
                transform.Find("day" + (i + 1).ToString() + "_label/prize").GetComponent<Text>().text = DailyRewardStats.GetPrizeStreak(i).value.ToString() + (i == 4 ? " +" : string.Empty);
            }
        }
	}

	public void Update()
	{
		// Runs every frame and overrides Refresh for one check: day doStreak+1, clamped to at most
		// 5, shows during the first half of each second since the level loaded.
		transform.Find ("day"+Mathf.Clamp(DailyRewardStats.doStreak+1, 0, 5).ToString()+"_label/check").GetComponent<Image>().enabled= Time.timeSinceLevelLoad % 1f < .5f;
	}

	public void Collect()
	{
		Audio.instance.Play(Audio.Clips.Prize, 1f);
		DailyRewardStats.Collect ();
		Hide ();

		SocialSins.instance.CheckStart ();
	}
}
