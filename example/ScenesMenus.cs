// The example host's scene 2, menu part: the StoreGeneral canvas, its sections and the shell singletons.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
	// The languages of the language rows l0..l7, in Options.language order.
	static readonly string[] languageNames = { "English", "Español", "Français", "Deutsch", "Italiano", "Português", "Русский", "日本語" };

	static void BuildMenus()
	{
		// The shell singletons.
		EngineHost.NewObject("Audio").AddComponent<Audio>();
		EngineHost.NewObject("BannerIronsource").AddComponent<BannerIronsource>();
		BuildSocialSins();

		// The menus' canvas: StoreGeneral and the in-app purchases on it.
		GameObject canvas = EngineHost.NewObject("StoreGeneral");
		canvas.AddComponent<Canvas>().sortingOrder = 5;
		StoreGeneral store = canvas.AddComponent<StoreGeneral>();
		canvas.AddComponent<Purchases>();
		Add<Image>(canvas, "fade");
		store.veil = Overlay(canvas, "veil");
		store.confetti = Overlay(canvas, "confetti");
		store.veil2 = Overlay(canvas, "veil2");
		store.veil_IAP = Overlay(canvas, "veil_IAP");
		store.pets = MenuSprites("pet", 50);
		store.hudPetSkills = MenuSprites("petSkill", 25);

		store.home = BuildHome(canvas);
		// The veil under a popup catches the touches meant for the home screen beneath it.
		Clickable(store.veil.GetComponent<Image>(), new Rect(0f, 0f, 1f, 1f), () => { });
		store.general = BuildGeneral(canvas);
		store.hud = BuildHud(canvas);
		store.tutorial = BuildTutorial(canvas);

		// The video offer on entering the pinatas: a spinning shine and a pulsing video button.
		GameObject magic = Node(canvas, "magicPinata");
		store.magicPinata = magic.AddComponent<MagicPinataPopup>();
		Add<Image>(magic, "shine");
		Add<Button>(magic, "video");
		magic.SetActive(false);

		BuildPinata();
		BuildMeemos();
		BuildResults();
		BuildMenuPopups();
		BuildPauseScreens();
	}

	/// <summary>A full-screen overlay Image, off until the code turns it on.</summary>
	static GameObject Overlay(GameObject parent, string name)
	{
		GameObject go = Node(parent, name);
		go.AddComponent<Image>();
		go.SetActive(false);
		return go;
	}

	static Sprite[] MenuSprites(string name, int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++) sprites[i] = EngineHost.BlankSprite(name + i, 8, 8, Color.white);
		return sprites;
	}

	/// <summary>A Text at PATH whose words come from the strings table (LocalizedText id).</summary>
	static void Localized(GameObject parent, string path, int id)
	{
		Add<Text>(parent, path);
		Add<LocalizedText>(parent, path).id = id;
	}

	/// <summary>A RectTransform on the object at PATH (a bar whose full width is offsetMax.x).</summary>
	static RectTransform Bar(GameObject parent, string path, float width = 0f)
	{
		RectTransform rt = Add<RectTransform>(parent, path);
		rt.offsetMax = new Vector2(width, 0f);
		return rt;
	}

	/// <summary>A mission row (MissionLabel): "name" and "description" texts, a progress bar and a check mark.</summary>
	static MissionLabel MissionSlot(GameObject parent, string path)
	{
		GameObject go = Add<RectTransform>(parent, path).gameObject;
		MissionLabel label = go.AddComponent<MissionLabel>();
		Texts(go, "name", "description");
		label.bar = Bar(go, "bar", 300f);
		label.check = Add<Image>(go, "check");
		return label;
	}

	/// <summary>Rows l0..l7 of a language list: the language's name and a check mark.</summary>
	static void LanguageRows(GameObject parent)
	{
		for (int i = 0; i < languageNames.Length; i++)
		{
			Add<Text>(parent, "l" + i + "/title").text = languageNames[i];
			Add<Image>(parent, "l" + i + "/check");
		}
	}

	#region Shell
	/// <summary>SocialSins and its photo rig: a camera (off but while a picture is taken) over the
	/// character card, the pet card and the stats card.</summary>
	static void BuildSocialSins()
	{
		GameObject go = EngineHost.NewObject("SocialSins");
		SocialSins s = go.AddComponent<SocialSins>();
		GameObject cam = Node(go, "cam");
		s.cam = cam.AddComponent<Camera>();
		cam.SetActive(false);
		s.fotofadetex = Add<Image>(go, "flash");

		GameObject chibi = s.sh_chibi = Node(cam, "chibi");
		s.chibi_chibi = Add<SpriteRenderer>(chibi, "chibi");
		s.chibi_pet = Add<SpriteRenderer>(chibi, "pet");
		s.chibi_pet2 = Add<SpriteRenderer>(chibi, "pet2");
		s.chibi_rune = Add<Image>(chibi, "rune");
		s.chibi_desc = Add<Text>(chibi, "desc");
		s.chibi_background = Add<MeshRenderer>(chibi, "background");
		s.chibi_web = Node(chibi, "web").transform;
		s.chibi_record = Node(chibi, "record").transform;
		s.record = Add<Text>(chibi, "record/score");
		s.newrecord = Add<Text>(chibi, "record/title");
		s.chibi_bar1 = Add<Image>(chibi, "bar1");
		s.chibi_bar2 = Add<Image>(chibi, "bar2");
		s.tesel_chibi = new Renderer[] { Add<MeshRenderer>(chibi, "tesel0"), Add<MeshRenderer>(chibi, "tesel1"), Add<MeshRenderer>(chibi, "tesel2") };
		s.chibi_backgrounds = Palette(0.2f);
		s.chibi_bars1 = Palette(0.5f);
		s.chibi_bars2 = Palette(0.7f);
		s.chibi_tesels = Palette(0.9f);

		GameObject pet = s.sh_pet = Node(cam, "pet");
		s.pet_pet = Add<SpriteRenderer>(pet, "pet");
		s.pet_petH = Add<SpriteRenderer>(pet, "petH");
		s.pet_petHalloween = Add<SpriteRenderer>(pet, "petHalloween");
		s.pet_desc = Add<Text>(pet, "desc");
		s.pet_circle = Add<Image>(pet, "circle");
		Add<Image>(pet, "circle/inner");
		s.pet_background = Add<MeshRenderer>(pet, "background");
		s.tesel_pet = new Renderer[] { Add<MeshRenderer>(pet, "tesel0"), Add<MeshRenderer>(pet, "tesel1"), Add<MeshRenderer>(pet, "tesel2") };
		s.pet_backgrounds = Palette(0.2f);
		s.pet_circles = Palette(0.6f);
		s.pet_tesels = Palette(0.8f);
		s.pet_tesels2 = Palette(0.9f);

		GameObject stats = s.sh_stats = Node(cam, "stats");
		s.ttr = stats.transform;
		for (int i = 1; i <= 5; i++) Texts(stats, "single/vl" + i, "lifetime/vl" + i);
	}

	/// <summary>The 5 colours a card picks from at random.</summary>
	static Color[] Palette(float light)
	{
		return new Color[] { new Color(light, 0.2f, 0.2f), new Color(0.2f, light, 0.2f), new Color(0.2f, 0.2f, light), new Color(light, light, 0.2f), new Color(light, 0.2f, light) };
	}
	#endregion

	#region Canvas sections
	/// <summary>Home: the play button, the pet that opens the pets screen and the character's rune.</summary>
	static Home BuildHome(GameObject canvas)
	{
		GameObject go = Node(canvas, "home");
		Home home = go.AddComponent<Home>();
		// One text colour a character (0 wrath .. 8).
		home.textColorsClear = new Color[]
		{
			new Color(0.9f, 0.3f, 0.2f), new Color(0.95f, 0.8f, 0.2f), new Color(0.3f, 0.8f, 0.3f),
			new Color(0.9f, 0.4f, 0.7f), new Color(0.5f, 0.7f, 0.9f), new Color(0.6f, 0.4f, 0.9f),
			new Color(0.95f, 0.6f, 0.3f), new Color(0.4f, 0.9f, 0.9f), new Color(0.8f, 0.8f, 0.8f),
		};
		Clickable(Add<Button>(go, "play_button"), new Rect(0.3f, 0.12f, 0.4f, 0.1f), () => StoreGeneral.instance.GoPlay());
		// The name of the character on show, and the buy button with its price while it is locked.
		Add<Text>(go, "name");
		Clickable(Add<Button>(go, "buy_button"), new Rect(0.3f, 0.24f, 0.4f, 0.08f), home.BuyCharacter);
		Add<Text>(go, "buy_button/text");
		GameObject pet = Node(go, "pet");
		pet.transform.localPosition = new Vector3(1.8f, -1.5f, 0f);
		pet.AddComponent<Collider2D>();
		pet.AddComponent<PetHome>();
		GameObject rune = Node(go, "rune");
		rune.transform.localPosition = new Vector3(0f, 1f, 0f);
		rune.AddComponent<Collider2D>();
		rune.AddComponent<RuneTouchCollider>().home = home;
		go.SetActive(false);
		return home;
	}

	/// <summary>The bar over every menu screen: the options and ranking buttons and the tabs, each with
	/// its notification badge.</summary>
	static GeneralSection BuildGeneral(GameObject canvas)
	{
		GameObject go = Node(canvas, "general");
		GeneralSection general = go.AddComponent<GeneralSection>();
		general.options = Add<Button>(go, "options_button");
		general.rank = Add<Button>(go, "rank_button");
		Clickable(general.options, new Rect(0f, 0.92f, 0.15f, 0.08f), general.Options);
		Clickable(general.rank, new Rect(0.85f, 0.92f, 0.15f, 0.08f), general.Stats);
		Section.SectionType[] tabs = { Section.SectionType.Pinata, Section.SectionType.Meemos, Section.SectionType.Upgrades, Section.SectionType.Powerups, Section.SectionType.Store, Section.SectionType.Challenges, Section.SectionType.Social };
		for (int i = 0; i < tabs.Length; i++)
		{
			GameObject tab = Node(go, tabs[i].ToString().ToLowerInvariant() + "_button");
			MenuButton button = tab.AddComponent<MenuButton>();
			button.section = tabs[i];
			Add<Image>(tab, "notification");
			Add<Text>(tab, "notification/text");
			Clickable(tab.AddComponent<Button>(), new Rect((float)i / tabs.Length, 0f, 1f / tabs.Length, 0.08f), button.Click);
		}
		go.SetActive(false);
		return general;
	}

	/// <summary>The run's HUD: score, souls, distance, the milestone message, the energy bar under
	/// "jumpArrows", the pause button and the screenshot logo.</summary>
	static Hud BuildHud(GameObject canvas)
	{
		GameObject go = Node(canvas, "hud");
		Hud hud = go.AddComponent<Hud>();
		Texts(go, "score", "souls", "distance", "mes");
		Add<Image>(go, "jumpArrows/bar");
		hud.logo = Node(go, "logo");
		hud.logo.AddComponent<Image>();
		hud.logo.SetActive(false);
		go.SetActive(false);
		return hud;
	}

	/// <summary>The tutorial: one hint a step (mes/0..5), the swipe arrows, and a full-screen button
	/// that dismisses the hint (made before the pause button, which stays on top).</summary>
	static Tutorial BuildTutorial(GameObject canvas)
	{
		GameObject go = Node(canvas, "tutorial");
		Tutorial tutorial = go.AddComponent<Tutorial>();
		go.AddComponent<CanvasGroup>();
		// Each hint and arrow is off until its step shows it; the hints' words come from the strings
		// table (ids 522..526; step 5 is never shown).
		for (int i = 0; i <= 5; i++)
		{
			if (i < 5) Localized(go, "mes/" + i, 522 + i);
			else Add<Text>(go, "mes/" + i);
			Node(go, "mes/" + i).SetActive(false);
		}
		foreach (string arrow in new string[] { "aUp", "aLeft", "aRight" }) Add<Image>(go, "mes/" + arrow).gameObject.SetActive(false);
		Clickable(Add<Button>(go, "play_button"), new Rect(0f, 0f, 1f, 1f), tutorial.Tap);
		go.SetActive(false);
		// The HUD's pause button, on top of the tutorial's.
		Hud hud = canvas.transform.Find("hud").GetComponent<Hud>();
		Clickable(Add<Button>(hud.gameObject, "pause_button"), new Rect(0.85f, 0.9f, 0.15f, 0.1f), hud.PauseButton);
		return tutorial;
	}
	#endregion

	#region Pinata
	/// <summary>The pinata screen (buttons and counters) and its camera prefab "ifc/pinataCam": the
	/// pinata with its body, the floor its pieces fall on, and the three piece templates.</summary>
	static void BuildPinata()
	{
		GameObject go = Screen<PinataSection>("pinata");
		PinataSection section = go.GetComponent<PinataSection>();
		section.registerBack = true;
		section.veil = true;
		foreach (string button in new string[] { "collect_button", "continue_button", "share_button", "pet_button" }) Add<Button>(go, button);
		Localized(go, "collect_button/text", 514);
		Localized(go, "continue_button/text", 513);
		Localized(go, "share_button/text", 515);
		Localized(go, "pet_button/text", 516);
		Localized(go, "hint", 517);
		Texts(go, "left", "stars", "runes");

		// Far from the run's field, so the pieces meet no trigger but the floor.
		GameObject cam = EngineHost.Prefab("pinataCam");
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(100f, 0f, 0f);
		GameObject pinata = Node(cam, "pinata");
		pinata.transform.localPosition = new Vector3(0f, 1f, 0f);
		Pinata p = pinata.AddComponent<Pinata>();
		Add<SpriteRenderer>(pinata, "body").sprite = EngineHost.BlankSprite("pinata", 64, 64, new Color(0.9f, 0.4f, 0.6f));
		GameObject floor = Node(cam, "floor");
		floor.transform.localPosition = new Vector3(0f, -3f, 0f);
		floor.AddComponent<Collider2D>().size = new Vector2(10f, 1f);
		p.star = PinataPiece(cam, "star");
		p.rune = PinataPiece(cam, "rune");
		p.rune.feather = true;
		p.egg = PinataPiece(cam, "egg");
		p.egg.egg = true;
		EngineHost.RegisterResource("ifc/pinataCam", cam);
	}

	static PinataItem PinataPiece(GameObject cam, string name)
	{
		GameObject go = Node(cam, name);
		go.AddComponent<SpriteRenderer>().sprite = EngineHost.BlankSprite(name, 16, 16, Color.white);
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<Collider2D>().size = new Vector2(0.4f, 0.4f);
		PinataItem item = go.AddComponent<PinataItem>();
		go.SetActive(false);
		return item;
	}
	#endregion

	#region Pets
	/// <summary>The pets screen: the carousel is made by the code; the scene holds the info label
	/// (name, descriptions, buy / collect / level panels), the share button, the shine and the skill icons.</summary>
	static void BuildMeemos()
	{
		GameObject go = Screen<PetSection>("meemos");
		PetSection s = go.GetComponent<PetSection>();
		s.registerBack = true;
		// Saved inactive: its OnEnable reads the root canvas, so it must wake once StoreGeneral holds it.
		go.SetActive(false);
		s.excl = EngineHost.BlankSprite("excl", 8, 8, Color.red);
		s.voidMeemo = EngineHost.BlankSprite("voidMeemo", 8, 8, new Color(0.5f, 0.5f, 0.5f));
		s.rune = EngineHost.BlankSprite("runePack", 8, 8, new Color(0f, 1f, 1f));
		s.shine = Node(go, "shine");
		s.shine.AddComponent<Image>().sprite = EngineHost.BlankSprite("shine", 16, 16, Color.yellow);
		s.shine.SetActive(false);
		s.greyscaleMaterial = new Material();
		s.greyscaleMaterialSprite = new Material();
		s.originalMaterialSprite = new Material();
		s.desc3_color1 = new Color(0.2f, 0.6f, 0.6f);
		s.desc3_color2 = new Color(0.6f, 0.6f, 0.6f);
		s.petCounterNum = Add<Text>(go, "counter/num");
		s.petCounterDen = Add<Text>(go, "counter/den");
		s.codeButton = Add<Button>(go, "code_button").gameObject;
		s.infoButton = Add<Button>(go, "info_button").gameObject;
		s.infoButton.SetActive(false);
		Add<Button>(go, "pic_button");
		// The free rune video (Publi pays it while this screen shows): its button and the videos left today.
		Add<VideoLabel>(go, "video");
		Add<Button>(go, "video/video_button");
		Texts(go, "video/video_button/notification/text");

		GameObject label = Node(go, "label");
		label.AddComponent<CanvasGroup>();
		Add<Image>(label, "back");
		Add<EventTrigger>(label, "jump_button");
		Texts(label, "name", "name2", "name3", "description3", "description4", "description5", "description6");
		s.descri = Add<Text>(label, "description");
		s.clock = Add<Text>(label, "clock");
		foreach (string node in new string[] { "s_p", "twitter", "facebook" }) Add<Button>(label, node);
		s.nandd = Add<Button>(label, "nandd").gameObject;
		s.nandd2 = Add<Button>(label, "nandd2").gameObject;
		s.downloadHop = Add<Button>(label, "download").gameObject;
		s.downloadHopText = Add<Text>(label, "download/text");
		// Buy: 0 the price in souls or runes (text, soul icon, rune icon), 1 the in-app price (icon,
		// price, price before the discount, sale tag), 2 the confirm panel, 3 the rune pack's price.
		GameObject buy = Node(label, "buy");
		Add<Text>(buy, "price/text");
		Add<Image>(buy, "price/soul");
		Add<Image>(buy, "price/rune");
		Add<Image>(buy, "iap/icon");
		Texts(buy, "iap/price", "iap/priceNC");
		Add<Image>(buy, "iap/sale");
		Add<Button>(buy, "confirm");
		Add<Text>(buy, "pack/text");
		// Collect: the souls and the runes or pinatas ready.
		GameObject collect = Node(label, "collect");
		Add<Button>(collect, "counter1");
		Add<Text>(collect, "counter1/text");
		Add<Button>(collect, "counter2");
		Add<Text>(collect, "counter2/text");
		s.iconRune = Add<Image>(collect, "counter2/rune");
		s.iconPinata = Add<Image>(collect, "counter2/pinata");
		// Level: 0 the price (soul icon, rune icon, text), 1 the confirm panel, 2 the top level mark,
		// then the 7 level tokens and the 7 empty slots.
		GameObject level = Node(label, "level");
		Add<Image>(level, "buy/soul");
		Add<Image>(level, "buy/rune");
		Add<Text>(level, "buy/text");
		Add<Button>(level, "confirm");
		Add<Image>(level, "max");
		for (int i = 0; i < 7; i++) Add<Image>(level, "token" + i);
		for (int i = 0; i < 7; i++) Add<Image>(level, "empty" + i);
		// The skill icons: a frame and the icon (child 1).
		s.skillsImg = new Image[4];
		for (int i = 0; i < s.skillsImg.Length; i++)
		{
			s.skillsImg[i] = Add<Image>(label, "skill" + i);
			Add<Image>(label, "skill" + i + "/frame");
			Add<Image>(label, "skill" + i + "/icon");
		}
	}
	#endregion

	#region Results
	/// <summary>The results screen: two pages in the scroll "c/c" (the run's stats, the missions with
	/// the level bar and three mission rows the code clones), the buttons and the tip.</summary>
	static void BuildResults()
	{
		GameObject go = Screen<Results>("results");
		Results r = go.GetComponent<Results>();
		r.registerBack = true;
		r.tips = MenuSprites("tip", 7);
		r.seal = Node(go, "seal");
		r.seal.AddComponent<Image>();
		foreach (string button in new string[] { "new_button", "back_button", "rate_button", "share_button", "ranking_button", "upgrades_button" }) Add<Button>(go, button);
		Add<Image>(go, "share_button/rune");
		Add<Image>(go, "pesca");
		Add<Image>(go, "tipImage");
		Add<Text>(go, "tip");
		Add<ScrollRect>(go, "c");
		GameObject page = Node(go, "c/c");
		GameObject missions = Node(page, "missions");
		for (int i = 1; i <= 3; i++) MissionSlot(missions, "mission" + i);
		Add<Button>(missions, "stats");
		Bar(missions, "bar", 400f);
		Add<Text>(missions, "text_level");
		GameObject stats = Node(page, "stats");
		Add<Button>(stats, "challenges");
		Add<Image>(stats, "shine");
		Add<Image>(stats, "new_record");
		foreach (string kind in new string[] { "normal", "withChallenge" })
		{
			Texts(stats, kind + "/score_title", kind + "/souls", kind + "/distance", kind + "/score", kind + "/combo");
			Add<Image>(stats, kind + "/doubler");
		}
		Add<Button>(stats, "withChallenge/challenge_button");
		Add<Button>(stats, "withChallenge/record_button");
	}
	#endregion

	#region Menu screens and popups
	static void BuildMenuPopups()
	{
		// Statistics: single-run and lifetime values, the ranking button and its loading twin.
		GameObject stats = Screen<Statistics>("stats");
		Statistics st = stats.GetComponent<Statistics>();
		st.registerBack = true;
		for (int i = 1; i <= 5; i++) Texts(stats, "single/vl" + i, "lifetime/vl" + i);
		Add<Button>(stats, "ranking_button");
		Add<Button>(stats, "ranking_button1");
		Add<Button>(stats, "share_button");
		st.version = Add<Text>(stats, "version");

		// Options: the toggles, the language rows, the localized labels and the version line.
		GameObject options = Screen<OptionsSection>("options");
		OptionsSection op = options.GetComponent<OptionsSection>();
		op.registerBack = true;
		op.onColor = Color.white;
		op.offColor = new Color(0.5f, 0.5f, 0.5f);
		Localized(options, "title", 500);
		op.title = options.transform.Find("title").GetComponent<Text>();
		Localized(options, "music/title", 501);
		Localized(options, "sound/title", 502);
		Localized(options, "privacy/title", 503);
		Localized(options, "privacy/temp/text", 508);
		Localized(options, "softmode/title", 504);
		foreach (string toggle in new string[] { "music", "sound", "softmode" }) Add<Image>(options, toggle + "/check");
		Localized(options, "languages_title", 505);
		LanguageRows(options);
		Localized(options, "credits_button/text", 506);
		Localized(options, "rate_button/text", 507);
		Localized(options, "container/restore/restore/title", 509);
		Localized(options, "container/restore/restore/temp/text", 510);
		op.restore = Node(options, "container/restore");
		Add<Text>(options, "mode_button/text");
		op.version = Add<Text>(options, "version");

		// The first-launch language choice.
		GameObject language = Screen<LanguagePopup>("languagepopup");
		LanguagePopup lp = language.GetComponent<LanguagePopup>();
		lp.veil = true;
		lp.onColor = Color.white;
		lp.offColor = new Color(0.5f, 0.5f, 0.5f);
		Localized(language, "title", 511);
		Localized(language, "description", 512);
		Localized(language, "continue_button/text", 513);
		LanguageRows(language);

		// The pinatas waiting at launch.
		GameObject welcome = Screen<WelcomePopup>("welcome");
		WelcomePopup w = welcome.GetComponent<WelcomePopup>();
		w.veil = true;
		w.confetti = true;
		Localized(welcome, "title", 521);
		w.text = Add<Text>(welcome, "pinatas");
		Add<Image>(welcome, "shine");
		Localized(welcome, "continue_button/text", 513);

		// The daily reward calendar: days 1..5, day 5 the pinatas (or the event pet).
		GameObject daily = Screen<DailyReward>("daily");
		DailyReward d = daily.GetComponent<DailyReward>();
		d.veil = true;
		d.confetti = true;
		d.background = EngineHost.BlankSprite("day5", 8, 8, Color.white);
		d.halloweenBackground = EngineHost.BlankSprite("day5Halloween", 8, 8, new Color(1f, 0.5f, 0f));
		for (int i = 1; i <= 5; i++)
		{
			Add<Image>(daily, "day" + i + "_label");
			Add<Image>(daily, "day" + i + "_label/check");
			if (i < 5) Add<Text>(daily, "day" + i + "_label/prize");
		}
		for (int i = 0; i < 3; i++) Add<Image>(daily, "day5_label/pinata" + i);
		Add<Text>(daily, "day5_label/label_halloween");
		d.petVertical = Add<Image>(daily, "day5_label/petVertical");
		d.petHorizontal = Add<Image>(daily, "day5_label/petHorizontal");
		Localized(daily, "collect_button/text", 514);

		// The overlay around a Game Center challenge.
		Screen<Section>("challenge");
	}

	static void BuildPauseScreens()
	{
		// Pause: the missions panel sliding in from the side (three rows), the daily mission card,
		// the buttons and the resume countdown.
		GameObject pause = Screen<Pause>("pause");
		Pause p = pause.GetComponent<Pause>();
		p.veil = true;
		p.leftArrow = EngineHost.BlankSprite("arrowLeft", 8, 8, Color.white);
		p.rightArrow = EngineHost.BlankSprite("arrowRight", 8, 8, Color.white);
		foreach (string button in new string[] { "share_button", "quit_button", "resume_button" }) Add<Button>(pause, button);
		Add<Text>(pause, "pause");
		Add<ScrollRect>(pause, "missionsC");
		GameObject panel = Bar(pause, "missionsC/missions", 481f).gameObject;
		GameObject m = Node(panel, "m");
		for (int i = 0; i < 3; i++) MissionSlot(m, "mission" + i);
		Add<Image>(m, "missions/arrowLeft1");
		Add<Image>(m, "missions/arrowLeft2");
		GameObject daily = p.daily = Node(pause, "daily");
		p.dailytitle = Add<Text>(daily, "title");
		p.dailydescription = Add<Text>(daily, "description");
		p.dailyprizes = new Text[3];
		p.dailyavatars = new GameObject[3];
		string[] prizes = { "stars", "runes", "pinatas" };
		for (int i = 0; i < 3; i++)
		{
			p.dailyavatars[i] = Add<Image>(daily, prizes[i]).gameObject;
			p.dailyprizes[i] = Add<Text>(daily, prizes[i] + "/text");
		}
		p.shine = Node(daily, "shine");
		p.shine.AddComponent<Image>();
		p.bar = Bar(daily, "bar", 300f);

		// The revive offer: free (video) or paid in runes, with the runes owned.
		GameObject saveme = Screen<SavemeMenu>("saveme");
		saveme.GetComponent<SavemeMenu>().veil = true;
		Add<Button>(saveme, "saveme_free");
		Clickable("StoreGeneral/saveme/saveme_free", new Rect(0.1f, 0.4f, 0.35f, 0.15f), () => StoreGeneral.instance.saveme_C.FreeRestart());
		Bar(saveme, "saveme_free/text2");
		Add<Text>(saveme, "saveme_free/text2");
		Add<Button>(saveme, "saveme1");
		Clickable("StoreGeneral/saveme/saveme1", new Rect(0.55f, 0.4f, 0.35f, 0.15f), () => StoreGeneral.instance.saveme_C.PayFeathers());
		Bar(saveme, "saveme1/price");
		Add<Text>(saveme, "saveme1/price");
		Add<Image>(saveme, "total_feather");
		Add<Text>(saveme, "total_feather/text");

		// The distance boost offered before a run: one tier (burst0) or two (burst1, burst2), each a
		// pulsing button.
		GameObject burst = Screen<BurstPopup>("burstpopup");
		burst.GetComponent<BurstPopup>().veil = true;
		for (int i = 0; i < 3; i++)
		{
			Node(burst, "burst" + i);
			Add<Button>(burst, "burst" + i + "/button");
		}
		// The cheaper tier alone in the middle, or both tiers side by side.
		Clickable("StoreGeneral/burstpopup/burst0/button", new Rect(0.3f, 0.4f, 0.4f, 0.15f), () => StoreGeneral.instance.burstpopup_C.Burst1());
		Clickable("StoreGeneral/burstpopup/burst1/button", new Rect(0.1f, 0.4f, 0.35f, 0.15f), () => StoreGeneral.instance.burstpopup_C.Burst1());
		Clickable("StoreGeneral/burstpopup/burst2/button", new Rect(0.55f, 0.4f, 0.35f, 0.15f), () => StoreGeneral.instance.burstpopup_C.Burst2());

		// The prize wheel after a revive: the prize and its icon (souls, runes, wings, magnet, thunder).
		GameObject jackpot = Screen<Jackpot>("jackpot");
		Jackpot j = jackpot.GetComponent<Jackpot>();
		j.confetti = true;
		j.icons = MenuSprites("prize", 5);
		Add<Text>(jackpot, "prize");
		Add<Image>(jackpot, "icon");
	}
	#endregion
}
