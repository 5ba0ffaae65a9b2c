/*
 * Drives the post-run results screen, which scrolls between a missions page (x=0) and a stats page
 * (x=1). GetValues runs before Show: it fills the stats, copies the record flags and calls
 * SetupMissions, which clones mission labels, counts the missions completed this run and computes
 * the levels before and after. Each frame, Update calls DoAnimation, which staggers label exit
 * animations and waits doBarTime (3.5 s). It then starts the 1.75 s level-bar animation in
 * BarAnimKeepup, which shows the level-up reward and slides in replacement missions. Hide calls
 * CancelAnimation to jump these animations to their end state.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;

public class Results:Section{
	public static Results instance = null;
	public UnityEngine.Sprite[] tips;

	/// <summary>
	/// Pairs a label with the running count of missions completed up to it, so exits are staggered
	/// per completed mission.
	/// </summary>
	struct ExitAnims{
		public MissionLabel label;
		public int completedNum;
	}

	public bool showMissions;

	public static bool record;
	public static bool doubledCoinsGame;
	public static bool softrecord;
	/// <summary>
	/// Template labels mission1..mission3, hidden once and cloned per mission; the mission index i
	/// picks stub i.
	/// </summary>
	GameObject[] stubs;
	List<GameObject> current;
	GameObject goMissions;
	GameObject goStats;
	public GameObject seal;
	bool initialized=false;
	/// <summary>
	/// -1 until the first GetValues reads the bar's full offsetMax.x. Progress 0..1 maps to
	/// 0..barSize.
	/// </summary>
	float barSize=-1f;


	public int prevLevel,postLevel;
	int preMissions,postMissions;
	float preProg,postProg;
	bool doLevelAnim=false;
	float barAnimTime;

	bool giveRuneShare;

	const float barAnimTimeMax=1.75f;
	List<ExitAnims> exitLabels;
	List<ExitAnims> exitLabelsPost;
	List<MissionLabel> enterLabelsPost;

	Vector2 prepos;
	bool onDrag=false;
	bool first=true;

	Transform shareButton;

	public Mission[] complet;
	Mission[] newMis;

	List<MissionLabel> completedMissions;
	int selTip;

	const string etsyBase="https://www.etsy.com/es/shop/ExampleCraftShop";

	public static bool lastRecord,lastSoftRecord;

	/// <summary>
	/// Guarded, so GetValues may already have initialized before Start runs.
	/// </summary>
	public void Start(){

		instance=this;
		if(!initialized){
			Initialize();
		}
	}

	public void RankingButton(){
		Ranking.AndroidRankingFromResult ();
	}

	public void Challenge(){
		if(GameCenterManager.IsPlayerAuthenticated && GameCenterManager.IsInitialized){
			GameCenterManager.IssueLeaderboardChallenge("score1", Localization.GetText(200));
			StoreGeneral.instance.challenge_C.Show();
			// Removing before adding keeps a single subscription across repeated taps.
			GameCenterManager.OnGameCenterViewDismissed-=CloseChallenge;
			GameCenterManager.OnGameCenterViewDismissed+=CloseChallenge;
			AnalyticsSS.Event("Challenge");
		}
	}

	public void CloseChallenge(){
		StoreGeneral.instance.challenge_C.Hide();
	}

	void Initialize(){
		if(!initialized){
			initialized=true;
			stubs=new GameObject[3];
			for (int i=0; i<3; i++) {
				stubs[i]=transform.Find("c/c/missions/mission"+(i+1).ToString()).gameObject;
				stubs[i].SetActive(false);
			}
			current=new List<GameObject>();
		}
	}

	public void Rate(){
		Audio.instance.Play(Audio.Clips.Button);
		RateMePopup.fromResults=true;
		StoreGeneral.instance.rateme_C.Show();
	}

	/// <summary>
	/// When doRate is set, the rate and pesca buttons show. Otherwise share shows after a soft
	/// record, with its rune icon only while giveRuneShare holds, and ranking shows otherwise.
	/// </summary>
	public void GoStats(bool _doSound=true){
		if(_doSound){
			Audio.instance.Play(Audio.Clips.Button);
		}
		showMissions=false;
		transform.Find("new_button").gameObject.SetActive(false);
		transform.Find("back_button").gameObject.SetActive(true);
		transform.Find("rate_button").gameObject.SetActive(doRate);
		transform.Find("pesca").gameObject.SetActive(doRate);
		transform.Find("share_button").gameObject.SetActive(!doRate && lastSoftRecord);
		transform.Find("share_button/rune").gameObject.SetActive(!doRate && lastSoftRecord && giveRuneShare);
		transform.Find("ranking_button").gameObject.SetActive(!doRate && !lastSoftRecord);
		transform.Find("upgrades_button").gameObject.SetActive(true);
	}

	public void PlayButton(){
		Hide();
		DoPlay();
	}

	void DoPlay(){
		StoreGeneral.instance.GoPlay();
		AnalyticsSS.InitFlowCase(AnalyticsSS.InitFlow.Repeat);
		DailyMission.CheckDay();
	}

	public void GoChallenges(){
		Audio.instance.Play(Audio.Clips.Button);
		showMissions=true;
	}

	/// <summary>
	/// Cancelling first leaves the bar and labels in their final state before the day check.
	/// </summary>
	public override void Hide(){
		base.Hide();
		CancelAnimation();
		DailyMission.CheckDay();
	}

	public void GoUpdates(){
		Hide();
		DoGoUpdates();
	}

	void DoGoUpdates(){
		Audio.instance.Play(Audio.Clips.Button);
		AnalyticsSS.InitFlowCase(AnalyticsSS.InitFlow.Menu);
		NotifSS.CheckLaunch();
	}
	/// <summary>
	/// Snapshots the level and progress before and after the run, then starts the bar countdown
	/// from 1.75 s.
	/// </summary>
	void DoLevelAnimation(){
		doLevelAnim=true;
		prevLevel=MissionManagement.GetLevel(preMissions);
		postLevel=MissionManagement.GetLevel(postMissions);
		preProg=MissionManagement.GetLevelProgress(preMissions);
		postProg=MissionManagement.GetLevelProgress(postMissions);
		barAnimTime=barAnimTimeMax;
	}

	/// <summary>
	/// Each label fires once, then moves to exitLabelsPost. Delay is 0.125·(completedNum−1)+1.75;
	/// for the second completed mission that is 1.875 s.
	/// </summary>
	public void DoAnimation(){
		for (int i=0; i<exitLabels.Count; i++) {
			exitLabels[i].label.DoAnimation(0.125f*(exitLabels[i].completedNum-1)+barAnimTimeMax);
			exitLabelsPost.Add(exitLabels[i]);
		}
		exitLabels.Clear();

		// doBarTime is only positive after SetupMissions saw completions. When it runs out, the
		// bar animation starts.
		if(doBarTime>0){
			doBarTime-=Time.deltaTime;
			if(doBarTime<=0f){
				DoLevelAnimation();
			}
		}

	}

	/// <summary>
	/// If still waiting, it starts the bar at once and cancels the exit anims. With barAnimTime 0
	/// and rewardGiven true, BarAnimKeepup goes straight to the enter branch, and those enters are
	/// then cancelled.
	/// </summary>
	void CancelAnimation(){
		if(doBarTime>0){
			doBarTime=-1;
			DoLevelAnimation();
			foreach (ExitAnims ex in exitLabelsPost) {
				ex.label.CancelAnim();
			}
			exitLabels.Clear();
		}
		if(completedMissions!=null && completedMissions.Count>0){
			barAnimTime=0f;
			rewardGiven=true;
			BarAnimKeepup();
			foreach (MissionLabel m in enterLabelsPost) {
				m.CancelEnter();
			}

		}
	}
	float doBarTime=-1;

	/// <summary>
	/// If a level-up reward is pending, the first expiry shows the reward and restores the buttons.
	/// A later frame, or the first one when no reward is pending, ends the bar anim and starts the
	/// enter animations at 0.25, 0.35 and 0.45 s.
	/// </summary>
	void BarAnimKeepup(){
		barAnimTime-=Time.deltaTime;
		if(barAnimTime<0f){
			if(!rewardGiven){
				StoreGeneral.instance.getReward_C.Show();
				rewardGiven=true;

				showButtons=true;
				StoreGeneral.instance.general.ButtonsVisible(true);
				if(MissionManagement.GetLevel()<=MissionManagement.maxLevel){
					transform.Find("c/c/missions/stats").gameObject.SetActive(true);
					transform.Find("new_button").gameObject.SetActive(true);
					transform.Find("c").GetComponent<ScrollRect>().enabled=true;
					// At max level with no level change this run, the missions page is no longer
					// shown.
					if(MissionManagement.GetLevel()==MissionManagement.maxLevel && prevLevel==postLevel){
						showMissions=false;
					}
				}else{
					showMissions=false;
				}
			}else{
				doLevelAnim=false;
				float time=0.25f;
				int i=0;
				if(completedMissions!=null && completedMissions.Count>0){
					enterLabelsPost=new List<MissionLabel>();
					foreach (MissionLabel m in completedMissions) {
						if(m!=null){
							m.DoEnter(time);
						}
						time+=0.1f;
						i++;
						enterLabelsPost.Add(m);
					}
					completedMissions.Clear();

				}
			}
		}
		// Splits 1.75 s between finishing the old level and filling the new one. With preProg 0.6
		// and postProg 0.2, the share is 0.4/0.6≈0.67: about 1.17 s fills 0.6→1, then about 0.58 s
		// fills 0→0.2 at postLevel.
		float changetimePercent=0f;
		float afterchangetimePercent=0f;
		if(prevLevel==postLevel){
			changetimePercent=1f;
		}else{
			float max=(1-preProg)+postProg;
			changetimePercent=(1-preProg)/max;
		}
		afterchangetimePercent=1-changetimePercent;
		int currentLevel=prevLevel;
		float currentLevelProgress=0f;
		if(barAnimTime/barAnimTimeMax>=1-changetimePercent){
			currentLevelProgress=Mathf.Lerp(preProg,prevLevel==postLevel ? postProg:1f,1f-(barAnimTime-barAnimTimeMax*afterchangetimePercent)/(barAnimTimeMax*changetimePercent));
		}else{
			// At max level the second segment starts from a full bar.
			currentLevelProgress=Mathf.Lerp(postLevel==MissionManagement.maxLevel ? 1f:0f,postProg,1f-((barAnimTime/barAnimTimeMax)/afterchangetimePercent));
			currentLevel=postLevel;
		}
		RectTransform bar=transform.Find("c/c/missions/bar").GetComponent<RectTransform>();
		bar.offsetMax=new Vector2(Mathf.Lerp(0f,barSize,currentLevelProgress),bar.offsetMax.y);
		lastlevel=currentLevel.ToString();
		transform.Find("c/c/missions/text_level").GetComponent<Text>().text=Localization.GetText(70)+" "+currentLevel.ToString();
	}

	/// <summary>
	/// Any focus change restores a timescale below 0.5 to normal speed.
	/// </summary>
	void OnApplicationFocus(bool focusStatus){
		if(Time.timeScale<0.5f){
			Time.timeScale=1f;
		}
	}

	public void StartDrag(){
		onDrag=true;
	}

	/// <summary>
	/// On release it switches page if the drag left the current page by more than 5% (below 0.95
	/// from stats, above 0.05 from missions). The return stops a second switch in the same call.
	/// </summary>
	public void StopDrag(){
		onDrag=false;
		if(!showMissions){
			if(transform.Find("c").GetComponent<ScrollRect>().normalizedPosition.x<(1-0.05f)){
				showMissions=true;
				return;
			}
		}
		if(showMissions){
			if(transform.Find("c").GetComponent<ScrollRect>().normalizedPosition.x>0.05f){
				GoStats(false);
				return;
			}
		}
	}

	void Update () {
		// On the missions page the button goes to stats; on the stats page it starts a new run.
		if(Input.GetButtonDown("Fire1") || Input.GetButtonDown("Fire3")){
			if(showMissions){
				GoStats();
			}else{
				PlayButton();
			}
		}
		if(!onDrag){
			Vector2 pos=transform.Find("c").GetComponent<ScrollRect>().normalizedPosition;
			// Eases toward the target page at rate 5 per second while not dragging.
			pos.x=Mathf.Lerp(pos.x,(showMissions ? 0f:1f),Time.deltaTime*5);
			transform.Find("c").GetComponent<ScrollRect>().normalizedPosition=pos;
			if(first && (pos.x-1f)>-0.05f){
				first=false;
			}
		}

		DoAnimation();
		if(doLevelAnim){
			BarAnimKeepup();
		}
		if(transform.Find("c/c/stats/shine").GetComponent<Image>().enabled){
			transform.Find("c/c/stats/shine").transform.Rotate(new Vector3(0,0,Time.deltaTime*15));
		}
		if(shareButton==null){
			shareButton=transform.Find("share_button");
		}
		if(shareButton.gameObject.activeSelf){
			// PingPong over doubled time pulses the scale between 0.9 and 1.1 once per second
			// while the rune reward is on offer.
			shareButton.localScale=Vector3.one*(giveRuneShare ? Mathf.Lerp(0.9f,1.1f,Mathf.PingPong(Time.timeSinceLevelLoad*2,1)):1f);
		}

	}

	public bool rewardGiven=true;
	int lastLevel=-1;
	bool showButtons=true;

	/// <summary>
	/// Returns true if any mission's progress changed or a replacement was added, which makes
	/// GetValues open the missions page.
	/// </summary>
	bool SetupMissions(){
		int completedMisions=0;
		bool _change=false;
		showButtons=true;
		lastLevel=-1;
		for (int i=current.Count-1; i>=0; i--) {
			Destroy(current[i]);
		}
		completedMissions=new List<MissionLabel>();
		complet=MissionManagement.sessionMissions;
		for (int i=0; i<MissionManagement.sessionMissions.Length; i++) {
			GameObject x=Instantiate(stubs[i]);
			x.transform.SetParent(transform.Find("c/c/missions").transform);
			x.transform.localScale=stubs[i].transform.localScale;
			x.transform.localPosition=stubs[i].transform.localPosition;
			x.GetComponent<RectTransform>().offsetMax=stubs[i].GetComponent<RectTransform>().offsetMax;
			x.GetComponent<RectTransform>().offsetMin=stubs[i].GetComponent<RectTransform>().offsetMin;
			x.name="gMission"+i.ToString();
			x.SetActive(true);
			current.Add(x);
			x.GetComponent<MissionLabel>().Poblate(MissionManagement.sessionMissions[i],false);
			// Only missions whose progress changed count; completed ones raise the running count
			// that staggers their exit.
			if(MissionManagement.sessionMissions[i].GetLastProgress()!=MissionManagement.sessionMissions[i].GetProgress()){
				_change=true;
				if(MissionManagement.sessionMissions[i].completed){
					AnalyticsSS.Mission(MissionManagement.sessionMissions[i].GetID(),MissionManagement.GetComplete().Length);
					completedMisions++;
				}
			}


			exitLabels.Add(new ExitAnims(){label=x.GetComponent<MissionLabel>(),completedNum=completedMisions});
		}

		// Completed total before this run, clamped at 0. With 7 completed and 2 this run, that is
		// 5.
		preMissions=Mathf.Clamp(MissionManagement.GetComplete().Length-completedMisions,0,int.MaxValue);
		postMissions=MissionManagement.GetComplete().Length;
		prevLevel=MissionManagement.GetLevel(preMissions);
		postLevel=MissionManagement.GetLevel(postMissions);


		// On level-up, reward, stats, scrolling and the new button are held back until
		// BarAnimKeepup releases them.
		if(completedMisions>0){
			doBarTime=3.5f;
			if(postLevel!=prevLevel){
				rewardGiven=false;
				transform.Find("c/c/missions/stats").gameObject.SetActive(false);
				showButtons=false;
				transform.Find("c").GetComponent<ScrollRect>().enabled=false;
				transform.Find("new_button").gameObject.SetActive(false);
				RateMePopup.newLevel=true;

				giveRuneShare=true;
				lastLevel=postLevel;
				AnalyticsSS.DoEvent("level_"+postLevel);
			}

		}

		// For each slot it skips to the next completed session mission, then searches newMis from
		// posNew for one not in the session. posNew persists, so each new mission is used at most
		// once.
		newMis=MissionManagement.GetCurrent();
		int posNew=0;
		for (int i=0; i<newMis.Length; i++) {
			for (; i<newMis.Length && !MissionManagement.sessionMissions[i].completed; i++) {
			}
			int currentMission=-1;
			bool found=false;
			for(; ((!found) && (posNew<newMis.Length)); posNew++){
				bool yes=false;
				for (int j=0; j<MissionManagement.sessionMissions.Length; j++) {
					yes=yes || MissionManagement.sessionMissions[j]==newMis[posNew];
				}
				if(!yes){
					found=true;
					currentMission=posNew;
				}
			}

			if(found){
				GameObject x=Instantiate(stubs[i]);
				x.transform.SetParent(transform.Find("c/c/missions").transform);
				x.transform.localScale=stubs[i].transform.localScale;
				Vector3 pos=stubs[i].transform.localPosition;
				// Starts off to the left so DoEnter can slide it into the slot.
				pos.x=-621f;
				x.GetComponent<RectTransform>().offsetMax=stubs[i].GetComponent<RectTransform>().offsetMax;
				x.GetComponent<RectTransform>().offsetMin=stubs[i].GetComponent<RectTransform>().offsetMin;
				x.transform.localPosition=pos;
				x.name="gMissionNew"+i.ToString();
				x.SetActive(true);
				current.Add(x);
				x.GetComponent<MissionLabel>().Poblate(newMis[currentMission],false);
				completedMissions.Add(x.GetComponent<MissionLabel>());
				_change=true;
			}



		}
		MissionManagement.StartGame();
		goStats=transform.Find("c/c/missions/stats").gameObject;
		goMissions=transform.Find("c/c/stats/challenges").gameObject;
		RectTransform bar=transform.Find("c/c/missions/bar").GetComponent<RectTransform>();
		// The bar starts at the pre-run progress and is animated later.
		bar.offsetMax=new Vector2(Mathf.Lerp(0f,barSize,MissionManagement.GetLevelProgress(preMissions)),bar.offsetMax.y);

		lastlevel=(prevLevel==MissionManagement.maxLevel ? Localization.GetText(71):prevLevel.ToString());
		transform.Find("c/c/missions/text_level").GetComponent<Text>().text=Localization.GetText(70)+" "+(prevLevel==MissionManagement.maxLevel ? Localization.GetText(71):prevLevel.ToString());
		return _change;
	}

	void SetTip(){
		List<int> _avalaible=new List<int>();
		for (int i = 0; i < tips.Length; i++) {
			// Tip 4 is eligible only when the server reports a positive fimoCount. Tip text ids
			// are 270 plus the tip index.
			if(i==4 && ServerConfigs.GetInt("fimoCount",0)<=0){
			}else{
				_avalaible.Add(i);
			}
		}
		selTip=_avalaible[Random.Range(0,_avalaible.Count)];
		seal.SetActive(selTip==4);
		transform.Find("tipImage").GetComponent<Image>().sprite=tips[selTip];
		transform.Find("tip").GetComponent<Text>().text=Localization.GetText(270+selTip);
	}

	public void TipTap(){
		if(selTip==6){
			Application.OpenURL(ServerConfigs.GetString("hopUrl","https://play.google.com/store/apps/details?id=com.fendalor.hop"));
		}
		// Picks one of fimoCount configured keys, fimoURL0 up to fimoURL(n−1), falling back to the
		// class constant.
		if(selTip==4 && ServerConfigs.GetInt("fimoCount",0)>0){
			int random=Random.Range(0,ServerConfigs.GetInt("fimoCount",0));
			string url=ServerConfigs.GetString("fimoURL"+random,etsyBase);
			Application.OpenURL(url);
		}
	}

	/// <summary>
	/// Reapplies every localized string, including labels in all three animation lists, skipping
	/// null labels.
	/// </summary>
	public void SetTexts(){
		transform.Find("tip").GetComponent<Text>().text=Localization.GetText(270+selTip);
		transform.Find("c/c/stats/normal/score_title").GetComponent<Text>().text=Localization.GetText(lastRecord ? 90:78);
		transform.Find("c/c/stats/withChallenge/score_title").GetComponent<Text>().text=Localization.GetText(lastRecord ? 90:78);
		transform.Find("c/c/missions/text_level").GetComponent<Text>().text=Localization.GetText(70)+" "+lastlevel;
		foreach (ExitAnims ex in exitLabels) {
			if(ex.label!=null){
				ex.label.DoText();
			}
		}
		foreach (ExitAnims ex in exitLabelsPost) {
			if(ex.label!=null){
				ex.label.DoText();
			}
		}
		if(enterLabelsPost!=null){
			foreach (MissionLabel m in enterLabelsPost) {
				if(m!=null){
					m.DoText();
				}
			}
		}
	}

	string lastlevel="0";
	bool newValues;
	public void DoneShare(){
		giveRuneShare=false;
		transform.Find("share_button/rune").gameObject.SetActive(false);
	}

	public void Share(){
		Audio.instance.Play(Audio.Clips.Button);
		SocialSins.instance.RecordPic(giveRuneShare,gameObject,lastRecord);
	}
		
	/// <summary>
	/// Resets the buttons and copies record and softrecord into the last* fields. It clears record
	/// but not softrecord. It then builds the missions and picks the starting page.
	/// </summary>
	public void GetValues(){
		if(!initialized){
			Initialize();
		}
		if(exitLabels==null){
			exitLabels=new List<ExitAnims>();
		}
		exitLabelsPost=new List<ExitAnims>();
		SetTip();
		Ranking.EndGame(Control.instance.points,Mathf.FloorToInt(LevelSystem.instance.metros));
		transform.Find("new_button").gameObject.SetActive(true);
		transform.Find("back_button").gameObject.SetActive(false);
		transform.Find("share_button").gameObject.SetActive(false);
		transform.Find("rate_button").gameObject.SetActive(false);
		transform.Find("ranking_button").gameObject.SetActive(false);
		transform.Find("pesca").gameObject.SetActive(false);
		transform.Find("upgrades_button").gameObject.SetActive(false);
		newValues=true;
		transform.Find("c/c/stats/new_record").GetComponent<Image>().enabled=record;
		transform.Find("c/c/stats/shine").GetComponent<Image>().enabled=record;
		transform.Find("c/c/stats/normal/score_title").GetComponent<Text>().text=Localization.GetText(record ? 90:78);
		transform.Find("c/c/stats/withChallenge/score_title").GetComponent<Text>().text=Localization.GetText(record ? 90:78);
		giveRuneShare=softrecord;
		lastRecord=record;
		lastSoftRecord=softrecord;
		record=false;
		// Read once before any animation changes the bar width.
		if(barSize<0f){
			barSize=transform.Find("c/c/missions/bar").GetComponent<RectTransform>().offsetMax.x;
		}
		first=true;
		// With no session missions, scrolling is disabled and the challenges view is hidden.
		transform.Find("c").GetComponent<ScrollRect>().enabled=MissionManagement.sessionMissions.Length>0;
		bool firstPage=SetupMissions();
		goMissions.SetActive(MissionManagement.sessionMissions.Length>0);
		Vector2 pos=transform.Find("c").GetComponent<ScrollRect>().normalizedPosition;
		pos.x=(firstPage ? 0f:1f);
		transform.Find("c").GetComponent<ScrollRect>().normalizedPosition=pos;
		if(!firstPage){
			GoStats(false);
		}
		showMissions=firstPage;
		transform.Find("c/c/stats/normal/souls").GetComponent<Text>().text=Control.instance.total.ToString();
		transform.Find("c/c/stats/normal/distance").GetComponent<Text>().text=LevelSystem.instance.metros.ToString("0.0");
		transform.Find("c/c/stats/normal/score").GetComponent<Text>().text=Control.instance.points.ToString();
		transform.Find("c/c/stats/normal/combo").GetComponent<Text>().text=Control.instance.bonusPoints.ToString();
		transform.Find("c/c/stats/normal/doubler").gameObject.SetActive(doubledCoinsGame);

		transform.Find("c/c/stats/withChallenge/souls").GetComponent<Text>().text=Control.instance.total.ToString();
		transform.Find("c/c/stats/withChallenge/distance").GetComponent<Text>().text=LevelSystem.instance.metros.ToString("0.0");
		transform.Find("c/c/stats/withChallenge/score").GetComponent<Text>().text=Control.instance.points.ToString();
		transform.Find("c/c/stats/withChallenge/combo").GetComponent<Text>().text=Control.instance.bonusPoints.ToString();
		transform.Find("c/c/stats/withChallenge/doubler").gameObject.SetActive(doubledCoinsGame);

		points=Control.instance.points;

	}

	public static int points;

	bool doRate=false;
	public static bool gdoRate;
	public static bool didGetPet;
	/// <summary>
	/// The rate prompt needs gdoRate or didGetPet plus more than 4 pets; it also restarts the
	/// interstitial delay. Button visibility uses showButtons from SetupMissions, which stays false
	/// during a level-up.
	/// </summary>
	public override void Show(){
		if(shareButton==null){
			shareButton=transform.Find("share_button");
		}
		doRate=false;
		bool _isConnected = (Application.internetReachability != NetworkReachability.NotReachable);
		transform.Find("c/c/stats/withChallenge/challenge_button").gameObject.SetActive(false);
		transform.Find("c/c/stats/withChallenge/record_button").gameObject.SetActive(true);
		transform.Find("c/c/stats/normal").gameObject.SetActive(true);
		transform.Find("c/c/stats/withChallenge").gameObject.SetActive(false);
		if(gdoRate || didGetPet){
			if(PetStats.GetPetCount()>4)	{
				Publi.CancelInterstitial();
				doRate=true;
			}
		}
		StoreGeneral.instance.general.Show();
		StoreGeneral.instance.general.ButtonsVisible(showButtons);
		base.Show();
		SetTexts();
	}
}
