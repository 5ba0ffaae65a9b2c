/*
 * Popup that grants the reward for a player level. Check compares the saved last rewarded level
 * with the results screen's previous level, then opens either this popup for the next level or the
 * results screen. Show(int) fills the texts and sprites and grants the reward, and Update animates
 * the shine and the share button. The static exitNormal flag decides whether Continue returns to
 * the results flow or calls Check again.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelRewardPopup : Section {
	
	public Sprite rune;
	public Sprite pinata;
	public Sprite star;
	
	public static void Check(){
		
		int last = SaveCentral.GetInt("lastlrwd");
		// Example: a saved value of 2 and a prevLevel of 5 show the reward for level 3. When that
		// popup closes, Continue calls Check again, so popups keep appearing while the saved value
		// stays below prevLevel.
		if ( last < StoreGeneral.instance.results_C.prevLevel ){
			// Did the reward
			exitNormal = false;
			StoreGeneral.instance.getReward_C.Show(last+1);
		} else {
			StoreGeneral.instance.results_C.Show();
        }

		if ( MissionManagement.GetLevel() >= 4 && StoreGeneral.instance.results_C.prevLevel > 3 && !PetStats.PetAvailable(11) ) {
			PetStats.OpenEgg(11);
        }

    }

	public override void Show(){
		exitNormal = true;
		Show(MissionManagement.GetLevel());
	}
	
	int petShare = -1;
	public void Show(int _level){
		
		madeShare = false;
		rateDone = false;

		base.Show();
		
		Audio.instance.Play(Audio.Clips.Prize);
		
		LevelRewardStats.LevelReward _lr = LevelRewardStats.GetReward(_level);
		
		transform.Find("description").GetComponent<Text>().text = Localization.GetText(211).Replace("{0}", MissionManagement.GetLevelText(_level));
		transform.Find("prize/prize").GetComponent<Text>().text = _lr.value.ToString();
		
		Sprite _avatarPrize = star;
		if ( _lr.type == LevelRewardStats.RewardType.Rune )
			_avatarPrize = rune;
		else if ( _lr.type == LevelRewardStats.RewardType.Pinata )
			_avatarPrize = pinata;

		// Pet rewards use the prize2 block, with the pet sprite and a share button. Every other
		// type uses prize, showing a star unless the type is rune or pinata.
		transform.Find("prize").gameObject.SetActive(_lr.type != LevelRewardStats.RewardType.Pet);
		transform.Find("prize2").gameObject.SetActive(_lr.type == LevelRewardStats.RewardType.Pet);
		
		if ( _lr.type == LevelRewardStats.RewardType.Pet ) {
			transform.Find("prize2/avatar").GetComponent<Image>().sprite = StoreGeneral.instance.pets[_lr.value];
			petShare = _lr.value;
        }

		transform.Find("share_button").gameObject.SetActive(_lr.type == LevelRewardStats.RewardType.Pet);

		transform.Find("prize/avatar").GetComponent<Image>().sprite = _avatarPrize;
		
		// Give the reward
		LevelRewardStats.GiveReward(_level);
		
	}

	static bool exitNormal = true;

	Transform shine;
	Transform shine2;
	Transform share;
	Transform rate;

	bool rateDone = false;

	void Update(){
		if ( (Input.GetButtonDown("Fire1") || Input.GetButtonDown("Fire3")) ){
			Continue();
		}

		if ( shine == null ) {
			shine  = transform.Find("prize/shine");
			shine2 = transform.Find("prize2/shine");
			share = transform.Find("share_button").transform;
		}

		shine.Rotate(new Vector3(0,0, Time.deltaTime*15f));
		shine2.Rotate(new Vector3(0,0, Time.deltaTime*15f));

		// Until DoneShare runs, the share button pulses between 0.9 and 1.1 scale. PingPong over
		// twice the elapsed time makes each grow or shrink phase take half a second.
		share.localScale = Vector3.one*((!madeShare)? Mathf.Lerp(0.9f, 1.1f, Mathf.PingPong(Time.timeSinceLevelLoad*2f, 1f)):1f);
		share.GetChild(1).gameObject.SetActive(!madeShare);
	}

	bool madeShare = false;
	public void DoneShare(){
		madeShare = true;
    }

	public void Continue(){
		
		Audio.instance.Play(Audio.Clips.Button);

		if ( exitNormal ){
			StoreGeneral.instance.results_C.rewardGiven = true;
			if ( MissionManagement.GetLevel() == MissionManagement.maxLevel ) {
				StoreGeneral.instance.results_C.GoStats(false);
			}
			Hide();
		} else {
			Hide();
			Check();
        }
		
	}

	public void Rate(){
		rateDone = true;
		Audio.instance.Play(Audio.Clips.Button);
		RateMePopup.fromLevel = true;
		StoreGeneral.instance.rateme_C.Show();
	}

	public void Share(){
		SocialSins.instance.PetPic(!madeShare, petShare, true, gameObject);
	}

}
