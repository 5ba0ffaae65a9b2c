using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Root of the menus, on scene 2's UI canvas. It runs the loaders while the loading minigame plays,
/// takes over from it (RealStart), keeps the back stack of sections and creates each section the
/// first time it is asked for, from the Resources prefab "ifc/&lt;name&gt;".
/// </summary>
public class StoreGeneral : MonoBehaviour {

	public static StoreGeneral instance;

	// Set once every loader has run; the loading minigame reads it.
	public static bool ready = false;

	// True from GoPlay until the player goes home.
	public static bool inGame = false;

	/// <summary>
	/// Texture building counts in ninths and the entity pool in created entities; both end at
	/// exactly 1, and neither goes back.
	/// </summary>
	public static float loadProgress {
		get{
			return (Texturizer.loadProgress + EntityPool.loadProgress) * 0.5f;
		}
	}

	// Scene objects
	public GeneralSection general;
	public Home home;
	public Hud hud;
	public Tutorial tutorial;
	public MagicPinataPopup magicPinata;
	public GameObject fade;
	public GameObject veil;
	public GameObject confetti;
	public GameObject veil2;
	public GameObject veil_IAP;
	public Sprite[] pets;
	public Sprite[] hudPetSkills;
	public Texturizer texturizer;
	public EntityPool entityPool;

	// Back stack
	public Section currentSection;
	public List<Section> previousSection = new List<Section>();
	bool goingBack = false;

	bool started = false;

	void Awake(){
		instance = this;
		// The child "fade" is the one MissionLabel finds by name; its Image is on only during
		// tutorial transitions.
		fade = transform.Find("fade").gameObject;
		fade.GetComponent<Image>().enabled = false;
	}

	void Start(){
		StartCoroutine(Load());
	}

	/// <summary>
	/// Runs the start-up loaders in order: settings and saved values first, then the services, then
	/// the textures over several frames, then the entity pool (Control's player exists by now).
	/// </summary>
	IEnumerator Load(){
		Options.Load();
		Stats.Load();
		Stats.Initialize();
		Skills.Initialize();
		ServerConfigs.Initialize();
		CloudSave.Init();
		GetComponent<Purchases>().StoreAwake();
		BannerIronsource.instance.Initialize();
		Ranking.AndroidStart();

		yield return texturizer.AwakeRoutine();

		entityPool.Initialize();
		yield return null;

		ready = true;

		// Scene 2 started on its own, with no loading minigame to hand over.
		if(!MeemoFlap.preloaded){
			RealStart();
		}
	}

	/// <summary>
	/// Takes over from the loading minigame, under the black middle of its fade.
	/// </summary>
	public void RealStart(){
		started = true;
		if(Options.music){
			Audio.instance.StartLoop(Audio.Clips.Menu, 1f, 0, false, false, true);
		}
		GoHome();
		LanguagePopup.Check();
	}

	/// <summary>
	/// The timed checks of the remote config and the cloud save. The device back key goes back one
	/// screen; with nowhere to go back, or during a run, it asks before closing. Pressed again, it
	/// answers no.
	/// </summary>
	void Update(){
		if(!started){
			return;
		}
		// Both keep their own time: the remote config fetches hourly, the cloud save syncs every 900 s.
		ServerConfigs.TryConnect();
		Octahedron.Check();
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(m_sureclose != null && m_sureclose.gameObject.activeSelf){
				sureclose_C.No();
			} else if(previousSection.Count == 0 || (inGame && Control.reallyStarted)){
				sureclose_C.Show();
			} else {
				currentSection.Back();
			}
		}
	}

	// Navigation

	public void GoHome(){
		inGame = false;
		if(currentSection != null && currentSection != home){
			currentSection.Hide();
		}
		home.Show();
	}

	public void GoPlay(){
		if(currentSection != null && currentSection.gameObject.activeSelf){
			currentSection.Hide();
		}
		if(home.gameObject.activeSelf){
			home.Hide();
		}
		general.Hide();
		previousSection.Clear();
		currentSection = home;

		inGame = true;
		Publi.CheckInterstitial();
		hud.Show();
		tutorial.Check();
		BurstPopup.Check();
	}

	public void GoRanking(){
		Ranking.EnterRanking();
	}

	/// <summary>
	/// Called by a registerBack section as it shows: the screen it covers goes on the stack, unless
	/// this show is a step back or shows the current screen again. Options and Statistics opened
	/// over themselves still push, as GeneralSection takes the covered entry off again.
	/// </summary>
	public void Shown(Section _section){
		if(!goingBack && currentSection != null && (currentSection != _section || _section is OptionsSection || _section is Statistics)){
			previousSection.Add(currentSection);
		}
		currentSection = _section;
	}

	public void Back(){
		if(previousSection.Count == 0){
			GoHome();
			return;
		}
		Section _last = previousSection[previousSection.Count - 1];
		previousSection.RemoveAt(previousSection.Count - 1);
		currentSection.Hide();
		goingBack = true;
		_last.Show();
		goingBack = false;
	}

	// Overlays

	public void SetVeil(bool _on){
		veil.SetActive(_on);
	}

	public void SetConfetti(bool _on){
		confetti.SetActive(_on);
	}

	// Sections, created on first use

	T Create<T>(string _name) where T : Section {
		GameObject go = Instantiate(Resources.Load("ifc/" + _name) as GameObject);
		go.name = _name;
		go.transform.SetParent(transform);
		go.SetActive(false);
		return go.GetComponent<T>();
	}

	public PinataSection m_pinata;
	public PinataSection pinata_C {
		get{
			if(m_pinata == null) m_pinata = Create<PinataSection>("pinata");
			return m_pinata;
		}
	}

	public PetSection m_meemos;
	public PetSection meemos_C {
		get{
			if(m_meemos == null) m_meemos = Create<PetSection>("meemos");
			return m_meemos;
		}
	}

	public Results m_results;
	public Results results_C {
		get{
			if(m_results == null) m_results = Create<Results>("results");
			return m_results;
		}
	}

	public Statistics m_stats;
	public Statistics stats_C {
		get{
			if(m_stats == null) m_stats = Create<Statistics>("stats");
			return m_stats;
		}
	}

	public Code m_code;
	public Code code_C {
		get{
			if(m_code == null) m_code = Create<Code>("code");
			return m_code;
		}
	}

	public LanguagePopup m_languagepopup;
	public LanguagePopup languagepopup_C {
		get{
			if(m_languagepopup == null) m_languagepopup = Create<LanguagePopup>("languagepopup");
			return m_languagepopup;
		}
	}

	public OptionsSection m_options;
	public OptionsSection options_C {
		get{
			if(m_options == null) m_options = Create<OptionsSection>("options");
			return m_options;
		}
	}

	public UpgradeSection m_upgrades;
	public UpgradeSection upgrades_C {
		get{
			if(m_upgrades == null) m_upgrades = Create<UpgradeSection>("upgrades");
			return m_upgrades;
		}
	}

	public PowerupsSection m_powerups;
	public PowerupsSection powerups_C {
		get{
			if(m_powerups == null) m_powerups = Create<PowerupsSection>("powerups");
			return m_powerups;
		}
	}

	public RateMePopup m_rateme;
	public RateMePopup rateme_C {
		get{
			if(m_rateme == null) m_rateme = Create<RateMePopup>("rateme");
			return m_rateme;
		}
	}

	public Credits m_credits;
	public Credits credits_C {
		get{
			if(m_credits == null) m_credits = Create<Credits>("credits");
			return m_credits;
		}
	}

	public DailyReward m_daily;
	public DailyReward daily_C {
		get{
			if(m_daily == null) m_daily = Create<DailyReward>("daily");
			return m_daily;
		}
	}

	public LevelRewardPopup m_getReward;
	public LevelRewardPopup getReward_C {
		get{
			if(m_getReward == null) m_getReward = Create<LevelRewardPopup>("getReward");
			return m_getReward;
		}
	}

	public GetSocialReward m_shareReward;
	public GetSocialReward shareReward_C {
		get{
			if(m_shareReward == null) m_shareReward = Create<GetSocialReward>("shareReward");
			return m_shareReward;
		}
	}

	public Jackpot m_jackpot;
	public Jackpot jackpot_C {
		get{
			if(m_jackpot == null) m_jackpot = Create<Jackpot>("jackpot");
			return m_jackpot;
		}
	}

	public Section m_challenge;
	public Section challenge_C {
		get{
			if(m_challenge == null) m_challenge = Create<Section>("challenge");
			return m_challenge;
		}
	}

	public Pause m_pause;
	public Pause pause_C {
		get{
			if(m_pause == null) m_pause = Create<Pause>("pause");
			return m_pause;
		}
	}

	public SavemeMenu m_saveme;
	public SavemeMenu saveme_C {
		get{
			if(m_saveme == null) m_saveme = Create<SavemeMenu>("saveme");
			return m_saveme;
		}
	}

	public BurstPopup m_burstpopup;
	public BurstPopup burstpopup_C {
		get{
			if(m_burstpopup == null) m_burstpopup = Create<BurstPopup>("burstpopup");
			return m_burstpopup;
		}
	}

	public PetGreenFirePopup m_petGreenFirePopup;
	public PetGreenFirePopup petGreenFirePopup_C {
		get{
			if(m_petGreenFirePopup == null) m_petGreenFirePopup = Create<PetGreenFirePopup>("petGreenFirePopup");
			return m_petGreenFirePopup;
		}
	}

	public PetPiratePopup m_petPiratePopup;
	public PetPiratePopup petPiratePopup_C {
		get{
			if(m_petPiratePopup == null) m_petPiratePopup = Create<PetPiratePopup>("petPiratePopup");
			return m_petPiratePopup;
		}
	}

	public WelcomePopup m_welcome;
	public WelcomePopup welcome_C {
		get{
			if(m_welcome == null) m_welcome = Create<WelcomePopup>("welcome");
			return m_welcome;
		}
	}

	public NoPetsPopup m_nopets;
	public NoPetsPopup nopets_C {
		get{
			if(m_nopets == null) m_nopets = Create<NoPetsPopup>("nopets");
			return m_nopets;
		}
	}

	public GetItemPopup m_getItem;
	public GetItemPopup getItem_C {
		get{
			if(m_getItem == null) m_getItem = Create<GetItemPopup>("getItem");
			return m_getItem;
		}
	}

	public StoreSection m_store;
	public StoreSection store_C {
		get{
			if(m_store == null) m_store = Create<StoreSection>("store");
			return m_store;
		}
	}

	public MissionsSection m_missions;
	public MissionsSection missions_C {
		get{
			if(m_missions == null) m_missions = Create<MissionsSection>("missions");
			return m_missions;
		}
	}

	public SocialSection m_social;
	public SocialSection social_C {
		get{
			if(m_social == null) m_social = Create<SocialSection>("social");
			return m_social;
		}
	}

	public SureClose m_sureclose;
	public SureClose sureclose_C {
		get{
			if(m_sureclose == null) m_sureclose = Create<SureClose>("sureclose");
			return m_sureclose;
		}
	}

	public DevMessage m_devMessage;
	public DevMessage devMessage_C {
		get{
			if(m_devMessage == null) m_devMessage = Create<DevMessage>("devMessage");
			return m_devMessage;
		}
	}

	public GetPetPopup m_getPetPopup;
	public GetPetPopup getPetPopup_C {
		get{
			if(m_getPetPopup == null) m_getPetPopup = Create<GetPetPopup>("getPetPopup");
			return m_getPetPopup;
		}
	}

	public DailyMissionPopup m_dailyMissionPopup;
	public DailyMissionPopup dailyMissionPopup_C {
		get{
			if(m_dailyMissionPopup == null) m_dailyMissionPopup = Create<DailyMissionPopup>("dailyMissionPopup");
			return m_dailyMissionPopup;
		}
	}
}
