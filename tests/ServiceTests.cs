/*
 * End-to-end tests that drive the game through a Runner with text commands such as press, tap,
 * frames, leave, return, back and quit, then check what Play.Showing and Play.Text report along
 * with the counters kept in Stats and in EngineHost (opened links, reported scores, log lines and
 * errors). A test restarts the game by quitting and calling Play.ToMenus again with the same prefs
 * file, which keeps that device's saved progress; a second prefs name plays a second device. The
 * ForTest hooks on the ad, billing and code services must run before the press they affect,
 * because each press is handled at once. PlayAndDie and ToResults bring a run to the results
 * screen, and OpenTheCompanionLink is the step after which cloud save reports a login.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The options and the outside services (billing, ads, sharing, game services, cloud save,
/// remote config), each through the example's scenes and the stand-ins of stubs/.</summary>
public class ServiceTests : GameTest
{
	/// <summary>
	/// The file sits in the test's folder under the given name, so two starts that pass the same
	/// name share saved settings and progress, and "a" and "b" keep apart.
	/// </summary>
	string Prefs(string name) { return Path.Combine(folder, name + ".prefs"); }


	/// <summary>
	/// Writes the text straight into the field found at the path; nothing reads it until the
	/// screen's Continue is pressed.
	/// </summary>
	static void Type(string path, string text)
	{
		EngineHost.Find(path).GetComponent<InputField>().text = text;
	}

	/// <summary>
	/// Reads the last opened link; with no link opened yet the index is -1 and the list indexer
	/// throws.
	/// </summary>
	static string LastUrl { get { return EngineHost.openedUrls[EngineHost.openedUrls.Count - 1]; } }

	/// <summary>
	/// The share sheets shown so far; tests record its count first and compare afterwards, so
	/// earlier shares in the same run don't matter.
	/// </summary>
	static System.Collections.Generic.List<VoxelBusters.NativePlugins.ShareSheet> Sheets { get { return VoxelBusters.NativePlugins.NPBinding.Sharing.shown; } }

	/// <summary>A run ended at once: the tutorial marked done (to skip it), play, a hard hit, and the
	/// save-me wait; what the run did, if given, set just before the hit.</summary>
	static void PlayAndDie(Runner runner, int frames = 30, Action during = null)
	{
		// Without this flag the play press starts the tutorial run instead of a normal one.
		SaveCentral.SetBool("tutorial", true);
		Play.Do(runner, "press StoreGeneral GoPlay");
		// Thirty frames by default; a caller passes more for a longer run, and so a higher score.
		Play.Do(runner, "frames " + frames);
		// Runs after the waiting frames and before the hit, so whatever it sets is what the run
		// ends with.
		if (during != null) during();
		// The hit goes through Control directly, so no wall has to reach the player.
		Play.Do(runner, "press Control HitMegaBrick");
		Play.Do(runner, "frames 90");
	}

	/// <summary>Past the popups that follow a run, to the results screen.</summary>
	static void ToResults(Runner runner)
	{
		// Each popup is pressed only if it is showing, so any subset of them, in this order, is
		// passed; getReward comes last of the four.
		foreach (string popup in new string[] { "petGreenFirePopup", "petPiratePopup", "dailyMissionPopup", "getReward" })
		{
			if (Play.Showing("StoreGeneral/" + popup)) Play.Do(runner, "press StoreGeneral/" + popup + " Continue");
		}
		Assert.True(Play.Showing("StoreGeneral/results"));
	}

	/// <summary>The pets screen on the companion game's pet: its link, and back in the game.</summary>
	static void OpenTheCompanionLink(Runner runner)
	{
		// Opens the pets screen and brings up the Hop pet, whose page holds the companion link.
		Play.Do(runner, "press StoreGeneral/general/meemos_button Click");
		Play.Do(runner, "press StoreGeneral/meemos GoAndShine Hop");
		// Thirty frames let the pet's page come in before its button is pressed.
		Play.Do(runner, "frames 30");
		Play.Do(runner, "press StoreGeneral/meemos HappyHop");
		// Leaving and coming back is what the link waits for; in the cloud test the login is in
		// place afterwards.
		Play.Do(runner, "leave");
		Play.Do(runner, "return");
		Play.Do(runner, "frames 10");
	}

	/// <summary>Two minutes go by, in frames of a second.</summary>
	static void TwoMinutes()
	{
		// Error count taken first, so only errors logged during these frames fail the test.
		int errors = EngineHost.errors.Count;
		// 121 frames of one second each: 121 s, just past two minutes.
		EngineHost.Frames(121, 1f);
		Assert.Equal(errors, EngineHost.errors.Count);
	}

	[Fact]
	public void TheLanguageChosenOnTheFirstStartAndInTheOptionsChangesTheTexts()
	{
		// With a fresh prefs file the first start stops at the language choice.
		Runner runner = Play.ToLanguageChoice(Prefs("a"));
		Assert.True(Play.Showing("StoreGeneral/languagepopup"));
		Assert.Equal("Language", Play.Text("StoreGeneral/languagepopup/title"));
		// Language 1 turns the popup's title and button text into Spanish at once, before
		// Continue.
		Play.Do(runner, "press StoreGeneral/languagepopup SetLanguage 1");
		Assert.Equal("Idioma", Play.Text("StoreGeneral/languagepopup/title"));
		Assert.Equal("Continuar", Play.Text("StoreGeneral/languagepopup/continue_button/text"));
		Play.Do(runner, "press StoreGeneral/languagepopup Continue");
		Assert.False(Play.Showing("StoreGeneral/languagepopup"));

		Play.Do(runner, "press StoreGeneral/general Options");
		Assert.Equal("Opciones", Play.Text("StoreGeneral/options/title"));
		// Switching back to language 0 in the options retitles the screen in English and moves the
		// check mark.
		Play.Do(runner, "press StoreGeneral/options SetLanguage 0");
		Assert.Equal("Options", Play.Text("StoreGeneral/options/title"));
		Assert.True(EngineHost.Find("StoreGeneral/options/l0/check").GetComponent<Image>().enabled);
		Assert.False(EngineHost.Find("StoreGeneral/options/l1/check").GetComponent<Image>().enabled);
		// Quitting is what lets the next start with prefs "a" read the choice back.
		Play.Do(runner, "quit");

		// Chosen once: the next start asks no more and speaks the language chosen last.
		Play.ToMenus(Prefs("a"));
		// No popup object is made at all on a start that already has a language.
		Assert.Null(StoreGeneral.instance.m_languagepopup);
		Assert.Equal(0, Options.language);
	}

	[Fact]
	public void MusicSoundSchemeSensitivityAndSmoothAreKeptForTheNextStart()
	{
		Runner runner = Play.ToMenus(Prefs("a"));
		// At the menus the menu music loop is playing until music is turned off.
		Assert.Contains(Audio.instance.loops, l => l.clip == Audio.Clips.Menu);
		Play.Do(runner, "press StoreGeneral/general Options");
		Play.Do(runner, "press StoreGeneral/options ToggleMusic");
		Assert.DoesNotContain(Audio.instance.loops, l => l.clip == Audio.Clips.Menu);
		Assert.False(EngineHost.Find("StoreGeneral/options/music/check").GetComponent<Image>().enabled);
		Play.Do(runner, "press StoreGeneral/options ToggleSound");
		Play.Do(runner, "press StoreGeneral/options ToggleMode");
		Assert.Equal(Control.Scheme.Tap.ToString(), Play.Text("StoreGeneral/options/mode_button/text"));
		// The sensitivity arrives as text and must read back as 0.8 after the restart.
		Play.Do(runner, "press StoreGeneral/options SensitivityChange 0.8");
		// Comfort mode is switched off in the code: it always reads off.
		Play.Do(runner, "press StoreGeneral/options ToggleSmooth");
		Assert.False(Options.smooth);
		Play.Do(runner, "press StoreGeneral Back");
		// With sound off, reopening the options plays no sound shot, so the count stays put.
		int shots = Audio.instance.shots.Count;
		Play.Do(runner, "press StoreGeneral/general Options");
		Assert.Equal(shots, Audio.instance.shots.Count);
		Play.Do(runner, "quit");

		// Same prefs file: every option set above must come back as it was left.
		Play.ToMenus(Prefs("a"));
		Assert.False(Options.music);
		Assert.False(Options.sound);
		Assert.Equal(Control.Scheme.Tap, Control.scheme);
		Assert.Equal(0.8f, Options.sensitivity);
		Assert.False(Options.smooth);
		Assert.DoesNotContain(Audio.instance.loops, l => l.clip == Audio.Clips.Menu);
	}

	[Fact]
	public void CreditsPrivacyAndTheLinksOpenTheirPagesAndTheRatePopupRatesOrWaits()
	{
		Runner runner = Play.ToMenus();
		Play.Do(runner, "press StoreGeneral/general Options");
		Play.Do(runner, "press StoreGeneral/options Privacy");
		// Privacy opens its page without leaving the options screen.
		Assert.Equal("http://studio.example/privacy/index.html", LastUrl);
		Play.Do(runner, "press StoreGeneral/options Credits");
		// Credits replace the options screen rather than showing over it.
		Assert.True(Play.Showing("StoreGeneral/credits"));
		Assert.False(Play.Showing("StoreGeneral/options"));
		Play.Do(runner, "press StoreGeneral/credits WebSP");
		Assert.Equal("http://www.partner.example/", LastUrl);
		Play.Do(runner, "press StoreGeneral/credits WebAudio");
		Assert.Equal("http://www.audio.example/", LastUrl);
		// The follow links try the app first, then the web page when the player never left.
		Play.Do(runner, "press StoreGeneral/credits Twitter");
		Assert.Equal("twitter:///user?screen_name=FendaLor", LastUrl);
		// After 70 frames with no leave the web page opens instead of the app link.
		Play.Do(runner, "frames 70");
		Assert.Equal("https://www.twitter.com/FendaLor/", LastUrl);
		Play.Do(runner, "press StoreGeneral/credits Back");
		Assert.True(Play.Showing("StoreGeneral/options"));
		// Visiting the credits is recorded in Stats.
		Assert.True(Stats.checkedCredits);

		// Rate from the options: the store page opens; coming back counts the rating.
		Play.Do(runner, "press StoreGeneral/options Rate");
		Assert.True(Play.Showing("StoreGeneral/rateme"));
		// Rate opens the store page and closes the popup at once.
		Play.Do(runner, "press StoreGeneral/rateme Rate");
		Assert.Equal("https://play.google.com/store/apps/details?id=com.fendalor.sweetsins", LastUrl);
		Assert.False(Play.Showing("StoreGeneral/rateme"));
		// The rating is counted only once the player has left and come back.
		Play.Do(runner, "leave");
		Play.Do(runner, "return");
		Assert.True(Stats.alreadyRated);
		// Later: the popup closes and asks again another time.
		Play.Do(runner, "press StoreGeneral/options Rate");
		// BackButton closes the popup without rating or declining for good, and returns to the
		// options.
		Play.Do(runner, "press StoreGeneral/rateme BackButton");
		Assert.False(Play.Showing("StoreGeneral/rateme"));
		Assert.True(Play.Showing("StoreGeneral/options"));
	}

	[Fact]
	public void AfterARecordOnAnotherDayTheRatePopupAsksAndNeverStopsIt()
	{
		Runner runner = Play.ToMenus();
		// The popup waits for a day after the first start.
		SaveCentral.SetInt("rate_lastday", DailyRewardStats.GetToday() - 1);
		PlayAndDie(runner);
		ToResults(runner);
		// The popup comes up on the way home from the results, not on the results themselves.
		Play.Do(runner, "press StoreGeneral/results GoUpdates");
		Assert.True(Play.Showing("StoreGeneral/rateme"));
		// The never button is offered on this popup.
		Assert.True(Play.Showing("StoreGeneral/rateme/never_button"));
		Play.Do(runner, "press StoreGeneral/rateme Never");
		Assert.False(Play.Showing("StoreGeneral/rateme"));
		// Never is kept in RateMePopup.never, which the second run below relies on.
		Assert.True(RateMePopup.never);

		// Another record on another day: still no asking.
		SaveCentral.SetInt("rate_lastday", DailyRewardStats.GetToday() - 1);
		// Ninety frames make the second run longer than the first, so it scores a new record.
		PlayAndDie(runner, 90);
		// The results still want to ask for a rating; only the never flag keeps the popup away.
		Assert.True(Results.gdoRate);
		ToResults(runner);
		Play.Do(runner, "press StoreGeneral/results GoUpdates");
		Assert.False(Play.Showing("StoreGeneral/rateme"));
	}

	[Fact]
	public void APromoCodeGrantsItsRewardOnceAndAnEmptyOrUnknownCodeFails()
	{
		Runner runner = Play.ToMenus();
		Play.Do(runner, "press StoreGeneral/general/meemos_button Click");
		Play.Do(runner, "press StoreGeneral/meemos Code");
		// Continue with the field left empty gives the invalid message.
		Play.Do(runner, "press StoreGeneral/code Continue");
		Assert.Equal("This code is not valid", Play.Text("StoreGeneral/code/message"));
		Type("StoreGeneral/code/InputField", "NOSUCHCODE");
		Play.Do(runner, "press StoreGeneral/code Continue");
		Assert.Equal("This code is not valid", Play.Text("StoreGeneral/code/message"));

		// The code is registered with the code server before it is typed; its reward gives 500
		// souls and 3 runes, as checked below.
		PromoCodeServer.AddCodeForTest("SERVICETEST1", "coins_500_runes_3");
		int souls = Stats.souls, feathers = Stats.feathers;
		// Spaces around the code still match it.
		Type("StoreGeneral/code/InputField", " SERVICETEST1 ");
		Play.Do(runner, "press StoreGeneral/code Continue");
		// A valid code closes the code screen and pays at once.
		Assert.False(Play.Showing("StoreGeneral/code"));
		Assert.Equal(souls + 500, Stats.souls);
		Assert.Equal(feathers + 3, Stats.feathers);

		Play.Do(runner, "press StoreGeneral/meemos Code");
		// Reopening the code screen clears the last message.
		Assert.Equal("", Play.Text("StoreGeneral/code/message"));
		Type("StoreGeneral/code/InputField", "SERVICETEST1");
		Play.Do(runner, "press StoreGeneral/code Continue");
		// The same code a second time is rejected and pays nothing more.
		Assert.Equal("This code is not valid", Play.Text("StoreGeneral/code/message"));
		Assert.Equal(souls + 500, Stats.souls);
		Play.Do(runner, "press StoreGeneral/code BackButton");
		Assert.False(Play.Showing("StoreGeneral/code"));
	}

	[Fact]
	public void BuyingAsksBillingWhichAnswersUnpaidSoNothingIsGrantedAndTheScreenIsUsableAgain()
	{
		Runner runner = Play.ToMenus();
		Play.Do(runner, "press StoreGeneral/general/meemos_button Click");
		Play.Do(runner, "press StoreGeneral/meemos GoAndShine Dragon");
		Play.Do(runner, "frames 30");
		// The price label is filled in on the pet's page before buying.
		Assert.Equal("$0.99", Play.Text("StoreGeneral/meemos/label/buy/iap/price"));
		Play.Do(runner, "press StoreGeneral/meemos Purchase");
		// The veil covers the screen while billing answers, and is gone two frames later.
		Assert.True(Play.Showing("StoreGeneral/veil_IAP"));
		Play.Do(runner, "frames 2");
		Assert.False(Play.Showing("StoreGeneral/veil_IAP"));
		// Billing answered unpaid, so no pet, no purchased flag and no ad removal are granted.
		Assert.False(PetStats.PetAvailable((int)PetStats.PetEnum.Dragon));
		Assert.False(Purchases.products[Purchases.Products.Dragon].purchased.content);
		Assert.False(Stats.prefNoAds.content);
		// A second try gets the veil again and leaves the pets screen usable, so the failed answer
		// left nothing stuck.
		Play.Do(runner, "press StoreGeneral/meemos Purchase");
		Assert.True(Play.Showing("StoreGeneral/veil_IAP"));
		Play.Do(runner, "frames 2");
		Assert.False(Play.Showing("StoreGeneral/veil_IAP"));
		Assert.True(Play.Showing("StoreGeneral/meemos"));
	}

	[Fact]
	public void APaidProductIsRestoredOnAnotherDevice()
	{
		Runner runner = Play.ToMenus(Prefs("a"));
		// The purchase is approved before the press, so billing answers paid.
		AndroidInAppPurchaseManager.ApproveForTest("sweetsins.tiger");
		Play.Do(runner, "press StoreGeneral/general/meemos_button Click");
		Play.Do(runner, "press StoreGeneral/meemos GoAndShine Tiger");
		Play.Do(runner, "frames 30");
		Play.Do(runner, "press StoreGeneral/meemos Purchase");
		Play.Do(runner, "frames 2");
		Assert.True(PetStats.PetAvailable((int)PetStats.PetEnum.Tiger));
		// Any paid product also turns off the ads.
		Assert.True(Stats.prefNoAds.content);
		Play.Do(runner, "quit");

		// A new device, with no cloud save: the store reports the product owned.
		Firebase.Database.LocalDatabase.DataFolder = Path.Combine(folder, "firebase2");
		runner = Play.ToMenus(Prefs("b"));
		// The purchased flag comes back from the store alone, before any restore.
		Assert.True(Purchases.products[Purchases.Products.Tiger].purchased.content);
		Assert.True(PetStats.PetAvailable((int)PetStats.PetEnum.Tiger));
		Play.Do(runner, "press StoreGeneral/general Options");
		// Restore keeps the pet available rather than taking it away.
		Play.Do(runner, "press StoreGeneral/options Restore");
		Assert.True(PetStats.PetAvailable((int)PetStats.PetEnum.Tiger));
	}

	[Fact]
	public void WithoutAnAdNoVideoIsOfferedOnThePetsScreenOrAtTheSaveMe()
	{
		Runner runner = Play.ToMenus();
		Play.Do(runner, "press StoreGeneral/general/meemos_button Click");
		Play.Do(runner, "frames 1");
		// No offered video: the pets screen hides its video button.
		Assert.False(Play.Showing("StoreGeneral/meemos/video/video_button"));
		// One rune is enough for the rune revive, so saveme1 shows while the free one does not.
		Stats.AddFeathers(1);
		PlayAndDie(runner);
		Assert.True(Play.Showing("StoreGeneral/saveme"));
		Assert.False(Play.Showing("StoreGeneral/saveme/saveme_free"));
		Assert.True(Play.Showing("StoreGeneral/saveme/saveme1"));
	}

	// An offered video on the pinatas (the magic pinata) and at the save-me (a revive): MenuTests and RunTests.
	[Fact]
	public void AnOfferedVideoOnThePetsScreenPaysARune()
	{
		Runner runner = Play.ToMenus();
		// The video is offered before the screen opens, so the screen shows its button on its
		// first frame.
		Supersonic.OfferRewardedVideoForTest();
		Play.Do(runner, "press StoreGeneral/general/meemos_button Click");
		Play.Do(runner, "frames 1");
		Assert.True(Play.Showing("StoreGeneral/meemos/video/video_button"));
		// Five videos are left today before any is watched.
		Assert.Equal("5", Play.Text("StoreGeneral/meemos/video/video_button/notification/text"));
		int feathers = Stats.feathers;
		Play.Do(runner, "press StoreGeneral/meemos/video SeeVideo");
		Play.Do(runner, "frames 2");
		// A watched video pays one rune and shows the share reward popup.
		Assert.Equal(feathers + 1, Stats.feathers);
		Assert.True(Play.Showing("StoreGeneral/shareReward"));
		// One fewer left; the button hides because the offered video has been used.
		Assert.Equal("4", Play.Text("StoreGeneral/meemos/video/video_button/notification/text"));
		Assert.False(Play.Showing("StoreGeneral/meemos/video/video_button"));
		Play.Do(runner, "press StoreGeneral/shareReward Continue");
		Assert.True(Play.Showing("StoreGeneral/meemos"));
	}

	[Fact]
	public void APetTheStatisticsThePauseScreenAndARecordAreSharedAndARecordShareEarnsARune()
	{
		Runner runner = Play.ToMenus();
		int sheets = Sheets.Count;
		Play.Do(runner, "press StoreGeneral/general/meemos_button Click");
		Play.Do(runner, "frames 1");
		Play.Do(runner, "press StoreGeneral/meemos Share");
		Play.Do(runner, "frames 1");
		Assert.Equal(sheets + 1, Sheets.Count);
		// The share text ends with the store page and the game's site.
		Assert.EndsWith(" https://play.google.com/store/apps/details?id=com.fendalor.sweetsins | sweetsinsgame.example", Sheets[Sheets.Count - 1].Text);
		Play.Do(runner, "press StoreGeneral/general Stats");
		Play.Do(runner, "press StoreGeneral/stats Share");
		Play.Do(runner, "frames 1");
		// The statistics screen's share adds a second sheet.
		Assert.Equal(sheets + 2, Sheets.Count);
		// A new photo waits for the last one's flash to fade.
		Play.Do(runner, "frames 120");

		SaveCentral.SetBool("tutorial", true);
		// The tutorial flag is set just before, so this play starts a normal run.
		Play.Do(runner, "press StoreGeneral GoPlay");
		Play.Do(runner, "frames 30");
		Play.Do(runner, "press StoreGeneral/hud PauseButton");
		Play.Do(runner, "press StoreGeneral/pause Share");
		Assert.Equal(sheets + 3, Sheets.Count);
		// The pause screen is out of the photo, and back once the frame is taken.
		Assert.False(Play.Showing("StoreGeneral/pause/quit_button"));
		Play.Do(runner, "frames 1");
		Assert.True(Play.Showing("StoreGeneral/pause/quit_button"));
		Play.Do(runner, "press StoreGeneral/pause Quit");

		// A record: sharing it earns a rune once the player is back.
		ToResults(runner);
		// The stats tab of the results is what shows the record share button with its rune badge.
		Play.Do(runner, "press StoreGeneral/results GoStats True");
		Assert.True(Play.Showing("StoreGeneral/results/share_button/rune"));
		int feathers = Stats.feathers;
		Play.Do(runner, "press StoreGeneral/results Share");
		Play.Do(runner, "frames 1");
		Assert.Equal(sheets + 4, Sheets.Count);
		// After 430 frames the share counts as done and the rune is paid; the badge is then gone.
		Play.Do(runner, "frames 430");
		Assert.Equal(feathers + 1, Stats.feathers);
		Assert.True(Play.Showing("StoreGeneral/shareReward/rune"));
		Assert.False(Play.Showing("StoreGeneral/results/share_button/rune"));
	}

	[Fact]
	public void ALevelRewardPetIsSharedForARune()
	{
		Runner runner = Play.ToMenus();
		// Level 4, whose reward is a pet, reached: the missions done, and the rewards up to level 3 paid.
		for (int i = 0; i < 5; i++)
		{
			// GetCurrent is read afresh on each of the five passes, so each pass marks the
			// missions current at that moment.
			foreach (Mission m in MissionManagement.GetCurrent()) m.completed = true;
		}
		// Rewards up to level 3 are marked paid, so the reward that shows is level 4's.
		SaveCentral.SetInt("lastlrwd", 3);
		PlayAndDie(runner);
		// getReward is left out, so the reward popup stays open for its share button.
		foreach (string popup in new string[] { "petGreenFirePopup", "petPiratePopup", "dailyMissionPopup" })
		{
			if (Play.Showing("StoreGeneral/" + popup)) Play.Do(runner, "press StoreGeneral/" + popup + " Continue");
		}
		Assert.True(Play.Showing("StoreGeneral/getReward/share_button"));
		// The reward's pet is already unlocked while the popup is still showing.
		Assert.True(PetStats.PetAvailable(32));
		int sheets = Sheets.Count, feathers = Stats.feathers;
		Play.Do(runner, "press StoreGeneral/getReward Share");
		Play.Do(runner, "frames 1");
		Assert.Equal(sheets + 1, Sheets.Count);
		// As with the record share, 430 frames pass before the rune is paid and the notification
		// goes.
		Play.Do(runner, "frames 430");
		Assert.Equal(feathers + 1, Stats.feathers);
		Assert.False(Play.Showing("StoreGeneral/getReward/share_button/notification"));
	}

	[Fact]
	public void FollowingOnTwitterAndFacebookPaysStarsAndAPetOnce()
	{
		Runner runner = Play.ToMenus();
		int souls = Stats.souls;
		Play.Do(runner, "press StoreGeneral/general/meemos_button Click");
		Play.Do(runner, "press StoreGeneral/meemos GoAndShine Bird");
		Play.Do(runner, "frames 30");
		Play.Do(runner, "press StoreGeneral/meemos Twitter");
		Play.Do(runner, "frames 1");
		// The app link opens first.
		Assert.Equal("twitter:///user?screen_name=FendaLor", LastUrl);
		// The player goes to the app and comes back: the reward, and no web page after the app's link.
		Play.Do(runner, "leave");
		Play.Do(runner, "frames 70");
		Assert.False(Play.Showing("StoreGeneral/shareReward"));
		// Having left, the player gets no web page after the 70 frames; the app link stays the
		// last one.
		Assert.Equal("twitter:///user?screen_name=FendaLor", LastUrl);
		Play.Do(runner, "return");
		// Coming back pays 500 souls and the Bird pet, and shows the stars reward.
		Assert.True(Play.Showing("StoreGeneral/shareReward/stars"));
		Assert.Equal(souls + 500, Stats.souls);
		Assert.True(PetStats.PetAvailable((int)PetStats.PetEnum.Bird));
		Play.Do(runner, "frames 60");
		// Sixty more frames still open no web page.
		Assert.Equal("twitter:///user?screen_name=FendaLor", LastUrl);
		Play.Do(runner, "press StoreGeneral/shareReward Continue");
		// The credits' link is a plain one: no reward again.
		Play.Do(runner, "press StoreGeneral/general Options");
		Play.Do(runner, "press StoreGeneral/options Credits");
		Play.Do(runner, "press StoreGeneral/credits Twitter");
		Play.Do(runner, "leave");
		Play.Do(runner, "return");
		// The credits' link pays nothing, as the follow was already rewarded.
		Assert.False(Play.Showing("StoreGeneral/shareReward"));
		Play.Do(runner, "press StoreGeneral/general/meemos_button Click");

		Play.Do(runner, "press StoreGeneral/meemos Facebook");
		Play.Do(runner, "frames 1");
		Play.Do(runner, "leave");
		Play.Do(runner, "return");
		// Following on Facebook pays another 500 souls, 1000 in all, and the Fan pet.
		Assert.Equal(souls + 1000, Stats.souls);
		Assert.True(PetStats.PetAvailable((int)PetStats.PetEnum.Fan));
		Play.Do(runner, "press StoreGeneral/shareReward Continue");

		// Followed already: nothing more.
		Play.Do(runner, "press StoreGeneral/meemos Twitter");
		Play.Do(runner, "frames 1");
		Play.Do(runner, "leave");
		Play.Do(runner, "return");
		// Followed on both: a second Twitter follow changes nothing.
		Assert.Equal(souls + 1000, Stats.souls);
		Assert.False(Play.Showing("StoreGeneral/shareReward"));
	}

	[Fact]
	public void ARunReportsItsScoreToTheLeaderboardAndTheRankingButtonsOpenIt()
	{
		Runner runner = Play.ToMenus();
		PlayAndDie(runner);
		ToResults(runner);
		int points = Control.instance.points;
		Assert.True(points > 0);
		// The score goes in as a long, equal to the run's points; the distance is only checked to
		// be above zero.
		Assert.Contains(Tuple.Create("SCORE_LEADERBOARD_ID", (long)points), EngineHost.reportedScores);
		Assert.Contains(EngineHost.reportedScores, s => s.Item1 == "DISTANCE_LEADERBOARD_ID" && s.Item2 > 0);
		// Reported: nothing is pending any more.
		Assert.Equal(0, Stats.highscoreRK);
		Play.Do(runner, "press StoreGeneral/results RankingButton");
		// Each ranking button opens the leaderboard once, from the results and from the statistics
		// screen.
		Assert.Equal(1, EngineHost.leaderboardShown);
		Play.Do(runner, "press StoreGeneral/results GoUpdates");
		Play.Do(runner, "press StoreGeneral/general Stats");
		Play.Do(runner, "press StoreGeneral/stats GoRanking True");
		Assert.Equal(2, EngineHost.leaderboardShown);
		Assert.True(Play.Showing("StoreGeneral/stats/ranking_button"));
	}

	[Fact]
	public void ProgressGoesToTheCloudAndAStartWithEmptyPrefsGetsItBack()
	{
		Runner runner = Play.ToMenus(Prefs("a"));
		// The daily reward popup shows on the first start and is collected first.
		Assert.True(Play.Showing("StoreGeneral/daily"));
		Play.Do(runner, "press StoreGeneral/daily Collect");
		// A run that meets the first three missions: 500 m, 100 souls, 10 enemies.
		PlayAndDie(runner, 30, () =>
		{
			LevelSystem.instance.metros = 600f;
			Control.instance.total = 120;
			for (int i = 0; i < 10; i++) MissionManagement.MEvent(Session.Events.KillEnemy, 0);
		});
		// The three met missions take the player to level 1.
		Assert.Equal(1, MissionManagement.GetLevel());
		Play.Do(runner, "press StoreGeneral GoHome");
		int souls = Stats.souls;
		Assert.True(souls > 0);
		OpenTheCompanionLink(runner);
		// The companion link logs into cloud save; nothing is still being processed afterwards.
		Assert.True(CloudSave.logged);
		Assert.False(CloudSave.processing);
		int account = CloudSave.id;
		// Left running past 900 s, the start uploads again.
		int uploads = EngineHost.log.FindAll(l => l == "OCTAHEDRON UPLOAD").Count;
		// 901 seconds in one-second frames, just past 900 s, bring another upload log line.
		EngineHost.Frames(901, 1f);
		Assert.True(EngineHost.log.FindAll(l => l == "OCTAHEDRON UPLOAD").Count > uploads);
		Play.Do(runner, "quit");

		// The next start uploads what changed.
		runner = Play.ToMenus(Prefs("a"));
		Play.Do(runner, "quit");
		Assert.True(File.Exists(Path.Combine(folder, "firebase", "database.json")));

		// Another device of the same player.
		runner = Play.ToMenus(Prefs("b"));
		Assert.Equal(souls, Stats.souls);
		Assert.Equal(1, MissionManagement.GetLevel());
		Assert.Equal(MissionManagement.GetCurrent(), MissionManagement.sessionMissions);
		// The second device is not logged in until it opens the companion link, and then it gets
		// the same account id.
		Assert.False(CloudSave.logged);
		OpenTheCompanionLink(runner);
		Assert.True(CloudSave.logged);
		Assert.Equal(account, CloudSave.id);
	}

	[Fact]
	public void TheLinksTheGameReadsComeFromTheRemoteConfigDefaults()
	{
		Runner runner = Play.ToMenus();
		// Remote config logs that it loaded, and ServerConfigs.getFirst is set.
		Assert.Contains("Remote data loaded and ready.", EngineHost.log);
		Assert.True(ServerConfigs.getFirst);
		// The code's own fallback is fb://page/100000000000001; the defaults it sets say otherwise.
		Play.Do(runner, "press StoreGeneral/general Options");
		Play.Do(runner, "press StoreGeneral/options Credits");
		Play.Do(runner, "press StoreGeneral/credits Facebook");
		// The Facebook link comes from the defaults, app link first, then the web page after 130
		// frames without leaving.
		Assert.Equal("fb://page/YOUR_FACEBOOK_PAGE_ID", LastUrl);
		Play.Do(runner, "frames 130");
		Assert.Equal("https://www.facebook.com/YOUR_FACEBOOK_PAGE_ID/", LastUrl);
		// The interstitial setting also reads 120 from the defaults.
		Assert.Equal(120, ServerConfigs.GetInt("interstitial", 0));
	}

	[Fact]
	public void TheBackKeyAsksBeforeQuittingAndYesQuits()
	{
		Runner runner = Play.ToMenus();
		Play.Do(runner, "press StoreGeneral/general Options");
		// With somewhere to go back to, the key goes back.
		Play.Do(runner, "back");
		Assert.True(Play.Showing("StoreGeneral/home"));
		Assert.False(Play.Showing("StoreGeneral/options"));
		// Back at home, the key asks before closing.
		Play.Do(runner, "back");
		Assert.True(Play.Showing("StoreGeneral/sureclose"));
		// Pressed again, it answers no.
		Play.Do(runner, "back");
		Assert.False(Play.Showing("StoreGeneral/sureclose"));
		// Answering no keeps the game running.
		Assert.False(runner.Finished);
		Play.Do(runner, "back");
		// While the close question shows, time is stopped.
		Assert.Equal(0f, Time.timeScale);
		Play.Do(runner, "press StoreGeneral/sureclose Yes");
		// Yes only asks the engine host to quit.
		Assert.True(EngineHost.quitRequested);
	}

	// The rules these jobs rest on: what a code may grant, what billing consumes, how often ads come,
	// when a share pays.

	[Fact]
	public void ACodeMayGrantAProductOrPinatasAndAPet()
	{
		Runner runner = Play.ToMenus();
		// One code grants a product by its name, the other pinatas and a pet; both are registered
		// before typing.
		PromoCodeServer.AddCodeForTest("SERVICETEST2", "sweetsins.cow");
		PromoCodeServer.AddCodeForTest("SERVICETEST3", "pinatas_2_pet_29");
		Play.Do(runner, "press StoreGeneral/general/meemos_button Click");
		Play.Do(runner, "press StoreGeneral/meemos Code");
		Type("StoreGeneral/code/InputField", "SERVICETEST2");
		Play.Do(runner, "press StoreGeneral/code Continue");
		// A product code sets the purchased flag and unlocks the product's pet as a purchase
		// would.
		Assert.True(Purchases.products[Purchases.Products.Cow].purchased.content);
		Assert.True(PetStats.PetAvailable((int)PetStats.PetEnum.Cow));

		int pinatas = Stats.pinatas;
		Play.Do(runner, "press StoreGeneral/meemos Code");
		Type("StoreGeneral/code/InputField", "SERVICETEST3");
		Play.Do(runner, "press StoreGeneral/code Continue");
		// Two pinatas and the Teddy pet come from the second code.
		Assert.Equal(pinatas + 2, Stats.pinatas);
		Assert.True(PetStats.PetAvailable((int)PetStats.PetEnum.Teddy));
	}

	[Fact]
	public void AnApprovedRunePackIsPaidAndConsumedSoItCanBeBoughtAgain()
	{
		Runner runner = Play.ToMenus();
		// The rune pack is approved before the first press, and the approval holds for the second.
		AndroidInAppPurchaseManager.ApproveForTest("runes2");
		Play.Do(runner, "press StoreGeneral/general/meemos_button Click");
		Play.Do(runner, "press StoreGeneral/meemos GoAndShine -6");
		Play.Do(runner, "frames 30");
		int feathers = Stats.feathers;
		Play.Do(runner, "press StoreGeneral/meemos Purchase");
		Play.Do(runner, "frames 3");
		// Each paid pack adds 60 runes.
		Assert.Equal(feathers + 60, Stats.feathers);
		// The pack is consumed: neither the product flag nor the store owns it afterwards, so it
		// can be bought again.
		Assert.False(Purchases.products[Purchases.Products.Runes2].purchased.content);
		Assert.False(BillingStore.IsOwned("runes2"));
		Play.Do(runner, "press StoreGeneral/meemos Purchase");
		Play.Do(runner, "frames 3");
		// The second buy pays 60 more, 120 in all.
		Assert.Equal(feathers + 120, Stats.feathers);
	}

	[Fact]
	public void TheRuneVideosAreFiveADayAndComeBackTheNextDay()
	{
		Runner runner = Play.ToMenus();
		Play.Do(runner, "press StoreGeneral/general/meemos_button Click");
		int feathers = Stats.feathers;
		for (int i = 0; i < 5; i++)
		{
			// Each pass needs a freshly offered video and a Refresh before the button shows.
			Supersonic.OfferRewardedVideoForTest();
			Play.Do(runner, "press StoreGeneral/meemos/video Refresh");
			Assert.True(Play.Showing("StoreGeneral/meemos/video/video_button"));
			Play.Do(runner, "press StoreGeneral/meemos/video SeeVideo");
			Play.Do(runner, "frames 2");
			Play.Do(runner, "press StoreGeneral/shareReward Continue");
		}
		Assert.Equal(feathers + 5, Stats.feathers);
		Supersonic.OfferRewardedVideoForTest();
		Play.Do(runner, "press StoreGeneral/meemos/video Refresh");
		// A sixth video is offered but the button stays hidden and the count reads 0.
		Assert.False(Play.Showing("StoreGeneral/meemos/video/video_button"));
		Assert.Equal("0", Play.Text("StoreGeneral/meemos/video/video_button/notification/text"));

		// The next day (the day of the last allowance moved back one).
		SaveCentral.SetInt("vdDate", SaveCentral.GetInt("vdDate") - 1);
		// The screen notices the new day within these 310 frames, without a Refresh press.
		Play.Do(runner, "frames 310");
		Assert.True(Play.Showing("StoreGeneral/meemos/video/video_button"));
		Assert.Equal("5", Play.Text("StoreGeneral/meemos/video/video_button/notification/text"));
		Play.Do(runner, "press StoreGeneral/meemos/video SeeVideo");
		Play.Do(runner, "frames 2");
		// The day's first video pays a rune as before.
		Assert.Equal(feathers + 6, Stats.feathers);
	}

	[Fact]
	public void AnInterstitialShowsBeforeARunAtMostEveryTwoMinutesAndNeverOnceTheAdsAreRemoved()
	{
		// The interstitial is offered before the start, so it is ready in the menus.
		Supersonic.OfferInterstitialForTest();
		Runner runner = Play.ToMenus();
		Assert.True(Supersonic.Agent.isInterstitialReady());
		SaveCentral.SetBool("tutorial", true);
		Play.Do(runner, "press StoreGeneral GoPlay");
		// It is still ready after the first play, which shows no ad.
		Assert.True(Supersonic.Agent.isInterstitialReady());
		Play.Do(runner, "press StoreGeneral/hud PauseButton");
		Play.Do(runner, "press StoreGeneral/pause Quit");
		ToResults(runner);
		// Two minutes pass at the results before the next play.
		TwoMinutes();
		Play.Do(runner, "press StoreGeneral/results PlayButton");
		// After two minutes the next play shows the ad, which uses it up.
		Assert.False(Supersonic.Agent.isInterstitialReady());

		// Any purchase removes the ads.
		Supersonic.OfferInterstitialForTest();
		runner = Play.ToMenus();
		// The approved purchase turns the ads off.
		AndroidInAppPurchaseManager.ApproveForTest("sweetsins.dino");
		Play.Do(runner, "press StoreGeneral/general/meemos_button Click");
		Play.Do(runner, "press StoreGeneral/meemos GoAndShine Dino");
		Play.Do(runner, "frames 30");
		Play.Do(runner, "press StoreGeneral/meemos Purchase");
		// Two minutes pass again, so only the no-ads flag keeps the ad from showing.
		TwoMinutes();
		Assert.True(Stats.noads);
		SaveCentral.SetBool("tutorial", true);
		Play.Do(runner, "press StoreGeneral GoPlay");
		// The ad stays ready because the play did not show it.
		Assert.True(Supersonic.Agent.isInterstitialReady());
		// Leave no ad behind for the next start.
		Supersonic.Agent.showInterstitial();
	}

	[Fact]
	public void AShareLeftWhenTheAppClosedIsRewardedAtTheNextStart()
	{
		Runner runner = Play.ToMenus(Prefs("a"));
		Play.Do(runner, "press StoreGeneral/daily Collect");
		PlayAndDie(runner);
		ToResults(runner);
		Play.Do(runner, "press StoreGeneral/results GoStats True");
		Play.Do(runner, "press StoreGeneral/results Share");
		// Ten frames are fewer than the 430 a share waits, so the app quits before the rune is
		// paid.
		Play.Do(runner, "frames 10");
		int feathers = Stats.feathers;
		Play.Do(runner, "quit");

		// The next start with the same prefs pays the pending rune and shows its popup.
		Play.ToMenus(Prefs("a"));
		Assert.Equal(feathers + 1, Stats.feathers);
		Assert.True(Play.Showing("StoreGeneral/shareReward/rune"));
		// The pending share flag is cleared, so it is paid only once.
		Assert.False(SaveCentral.GetBool("tryingSH"));
	}
}
