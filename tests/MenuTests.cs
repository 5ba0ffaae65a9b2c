using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The jobs of the menus (characters, colours, pets, pinatas, upgrades, boosts, missions, the
/// daily mission and reward, statistics), each played through the example's scenes, and the rules
/// they rest on.</summary>
public class MenuTests : GameTest
{
	string Prefs() { return Path.Combine(folder, "player.prefs"); }

	/// <summary>A start into the menus, today's daily reward (500 stars on a first start) collected.</summary>
	static Runner Start(string prefsFile = null)
	{
		Runner runner = Play.ToMenus(prefsFile);
		if (Play.Showing("StoreGeneral/daily")) Play.Do(runner, "press StoreGeneral/daily Collect");
		return runner;
	}

	static PrefIntArray Array(string key) { return SaveCentral.GetPref(key) as PrefIntArray; }

	/// <summary>A short run from the home screen (the tutorial already done): play, what happens during the
	/// run, then quit from the pause screen, which ends it as a death does.</summary>
	static void PlayRun(Runner runner, Action during)
	{
		SaveCentral.SetBool("tutorial", true, false);
		Play.Do(runner, "tap 240 150");
		Play.Do(runner, "frames 30");
		Assert.True(Control.reallyStarted);
		during();
		Play.Do(runner, "press StoreGeneral/hud PauseButton");
		Play.Do(runner, "press StoreGeneral/pause Quit");
		Play.Do(runner, "frames 10");
		Assert.True(Play.Showing("StoreGeneral/results"));
		// The pirate pet is offered after some runs; its popup goes on to the rest.
		if (Play.Showing("StoreGeneral/petPiratePopup")) Play.Do(runner, "press StoreGeneral/petPiratePopup Continue");
	}

	// ---------------------------------------------------------------- the jobs

	[Fact]
	public void HomeBuysALockedCharacterWithStarsOrRunesRefusingWhenShortAndPicksAnOwnedOne()
	{
		Runner runner = Start();
		Assert.Equal("WRATH", Play.Text("StoreGeneral/home/name"));
		Assert.False(Play.Showing("StoreGeneral/home/buy_button"));

		// Greed costs 10000 stars: shown with its price, refused with 500.
		Play.Do(runner, "press StoreGeneral/home SelectCharacter 1");
		Assert.Equal("GREED", Play.Text("StoreGeneral/home/name"));
		Assert.Equal("10000 stars", Play.Text("StoreGeneral/home/buy_button/text"));
		Play.Do(runner, "tap 240 220");
		Assert.False(Stats.CharacterUnlocked(1));
		Assert.Equal(500, Stats.souls);

		Stats.AddSouls(9500);
		Play.Do(runner, "tap 240 220");
		Assert.True(Stats.CharacterUnlocked(1));
		Assert.Equal(0, Stats.souls);
		Assert.Equal(1, SaveCentral.GetInt("selectedChar"));
		// Greed brings its skill (Star value): the popup says so.
		Assert.True(Play.Showing("StoreGeneral/getItem"));
		Assert.Contains("Star value", Play.Text("StoreGeneral/getItem/description"));
		Play.Do(runner, "press StoreGeneral/getItem Continue");

		// Lust costs 60 runes.
		Play.Do(runner, "press StoreGeneral/home SelectCharacter 3");
		Assert.Equal("60 runes", Play.Text("StoreGeneral/home/buy_button/text"));
		Stats.AddFeathers(60);
		Play.Do(runner, "press StoreGeneral/home BuyCharacter");
		Assert.True(Stats.CharacterUnlocked(3));
		Assert.Equal(0, Stats.feathers);
		Play.Do(runner, "press StoreGeneral/getItem Continue");

		// An owned one is picked at once; a locked one only shown goes back to the choice on leaving home.
		Play.Do(runner, "press StoreGeneral/home SelectCharacter 1");
		Play.Do(runner, "press StoreGeneral/home SelectCharacter 4");
		Play.Do(runner, "press StoreGeneral/general/upgrades_button Click");
		Assert.Equal(1, Home.character);
		Assert.Equal(1, SaveCentral.GetInt("selectedChar"));
	}

	[Fact]
	public void TappingTheRuneRecoloursItsLayerRedrawsPictureAndRuneAndTheColourIsThereAtTheNextStart()
	{
		Runner runner = Start(Prefs());
		Texturizer tx = Texturizer.instance;
		int layer = Texturizer.GetRuneLayer(0);
		int colour = tx.configs.prefs[layer].content;
		Color picture = tx.chibis[0].texture.GetPixel(10, 10);
		Color rune = tx.runes[0].texture.GetPixel(10, 10);

		// The home rune sits one unit above the middle of the screen (80 pixels a unit). The colours
		// are sold: a tap asks billing for them, which answers unpaid, and nothing changes.
		Play.Do(runner, "tap 240 480");
		Play.Do(runner, "frames 5");
		Assert.Equal(colour, tx.configs.prefs[layer].content);
		Assert.False(Stats.allColors);
		// No button recolours around the check.
		Assert.Contains("no method", runner.Execute("press StoreGeneral/home ChangeColor 0"));

		AndroidInAppPurchaseManager.ApproveForTest(Purchases.GetSku(Purchases.Products.Colors));
		Play.Do(runner, "tap 240 480");
		Play.Do(runner, "frames 5");
		Assert.True(Stats.allColors);
		Play.Do(runner, "tap 240 480");
		Assert.Equal(colour + 1, tx.configs.prefs[layer].content);
		Color newPicture = tx.chibis[0].texture.GetPixel(10, 10);
		Assert.NotEqual(picture, newPicture);
		Assert.NotEqual(rune, tx.runes[0].texture.GetPixel(10, 10));
		Assert.Same(tx.chibis[0], tx.chibis_runa[0].sprite);
		Play.Do(runner, "quit");

		Start(Prefs());
		Assert.Equal(colour + 1, Texturizer.instance.configs.prefs[layer].content);
		Assert.Equal(newPicture, Texturizer.instance.chibis[0].texture.GetPixel(10, 10));
	}

	[Fact]
	public void PetsAreBrowsedBoughtLevelledTheirRewardCollectedWhenDueAndThePetPickedGoesOnTheRun()
	{
		Runner runner = Start();
		Stats.AddSouls(12000 - Stats.souls);
		Stats.AddFeathers(100);
		Play.Do(runner, "press StoreGeneral/general/meemos_button Click");
		// The first visit opens on the follow pets; a drag to the left moves on to the next one.
		Assert.Equal("FAN", Play.Text("StoreGeneral/meemos/label/name"));
		Play.Do(runner, "down 300 400");
		Play.Do(runner, "press StoreGeneral/meemos InitializeDrag");
		Play.Do(runner, "move 180 400");
		Play.Do(runner, "move 180 400");
		Play.Do(runner, "up");
		Play.Do(runner, "frames 60");
		Assert.Equal("BIRD", Play.Text("StoreGeneral/meemos/label/name"));

		// Sparkle for 10000 stars, then its first level for 1000.
		Play.Do(runner, "press StoreGeneral/meemos GoAndShine Sparkle");
		Play.Do(runner, "frames 30");
		Assert.Equal("10000", Play.Text("StoreGeneral/meemos/label/buy/price/text"));
		Play.Do(runner, "press StoreGeneral/meemos BuySoul");
		Play.Do(runner, "press StoreGeneral/meemos ConfirmBuy");
		Assert.True(PetStats.PetAvailable(1));
		Assert.Equal(2000, Stats.souls);
		Play.Do(runner, "press StoreGeneral/meemos PurchaseLevel");
		Play.Do(runner, "press StoreGeneral/meemos ConfirmPurchaseLevel");
		Assert.Equal(1, PetStats.GetLevel(1));
		Assert.Equal(1000, Stats.souls);

		// Its reward (250 stars a level, every 4 hours) is not paid before the time, then paid.
		Play.Do(runner, "press StoreGeneral/meemos Collect");
		Assert.Equal(1000, Stats.souls);
		Array("pettime").prefs[1].SetValue(PetStats.NowSeconds() - 4 * 3600, false);
		Play.Do(runner, "frames 70");
		Play.Do(runner, "press StoreGeneral/meemos Collect");
		Assert.Equal(1500, Stats.souls);
		Assert.False(PetStats.CollectAvailable(1));

		// The gift pet for 100 runes.
		Play.Do(runner, "press StoreGeneral/meemos GoAndShine Gift");
		Play.Do(runner, "frames 30");
		Play.Do(runner, "press StoreGeneral/meemos BuySoul");
		Play.Do(runner, "press StoreGeneral/meemos ConfirmBuy");
		Assert.True(PetStats.PetAvailable(23));
		Assert.Equal(0, Stats.feathers);

		// Back on Sparkle and home: Sparkle is the pet of the next run.
		Play.Do(runner, "press StoreGeneral/meemos GoAndShine Sparkle");
		Play.Do(runner, "frames 30");
		Play.Do(runner, "press StoreGeneral/meemos Back");
		Assert.True(Play.Showing("StoreGeneral/home"));
		Assert.Equal(1, PetStats.pet);
		SaveCentral.SetBool("tutorial", true, false);
		Play.Do(runner, "tap 240 150");
		Play.Do(runner, "frames 30");
		Assert.Contains(Pet.pets, p => p != null && p.pIndex == 1);
	}

	[Fact]
	public void PinatasWaitingAtAStartAreWelcomedOpenedAndTheirPrizesCollected()
	{
		Runner runner = Start(Prefs());
		Stats.AddPinata(2, true);
		Play.Do(runner, "quit");

		runner = Play.ToMenus(Prefs());
		Assert.True(Play.Showing("StoreGeneral/welcome"));
		Assert.Equal("2", Play.Text("StoreGeneral/welcome/pinatas"));
		Play.Do(runner, "press StoreGeneral/welcome Continue");
		Play.Do(runner, "frames 1");
		Assert.True(Play.Showing("StoreGeneral/pinata"));
		int souls = Stats.souls;

		// Three taps break it: a pinata less, ten star pieces of 50 fall and are collected.
		for (int i = 0; i < 3; i++) Play.Do(runner, "tap 240 400");
		Assert.Equal(1, Stats.pinatas);
		Play.Do(runner, "press StoreGeneral/pinata Collect");
		Assert.Equal(souls + 500, Stats.souls);
		Assert.Equal("500", Play.Text("StoreGeneral/pinata/stars"));

		// The next one: its pieces are credited as they reach the floor.
		Play.Do(runner, "press StoreGeneral/pinata Continue");
		for (int i = 0; i < 3; i++) Play.Do(runner, "tap 240 400");
		Assert.Equal(0, Stats.pinatas);
		Play.Do(runner, "frames 200");
		Assert.Equal(souls + 1000, Stats.souls);

		// None left: back home.
		Play.Do(runner, "press StoreGeneral/pinata Continue");
		Assert.False(Play.Showing("StoreGeneral/pinata"));
		Assert.True(Play.Showing("StoreGeneral/home"));
	}

	[Fact]
	public void TheMagicPinataIsOfferedOnlyWhenAVideoIsReadyAndSeeingItDoublesThePrize()
	{
		Runner runner = Start();
		Stats.AddPinata(1, true);
		Play.Do(runner, "press StoreGeneral/general/pinata_button Click");
		Assert.True(Play.Showing("StoreGeneral/pinata"));
		Assert.False(Play.Showing("StoreGeneral/magicPinata"));
		Play.Do(runner, "press StoreGeneral/pinata Continue");

		Supersonic.OfferRewardedVideoForTest();
		Play.Do(runner, "press StoreGeneral/general/pinata_button Click");
		Assert.True(Play.Showing("StoreGeneral/magicPinata"));
		Play.Do(runner, "press StoreGeneral/magicPinata Video");
		Play.Do(runner, "frames 10");
		int souls = Stats.souls;
		int feathers = Stats.feathers;
		for (int i = 0; i < 3; i++) Play.Do(runner, "tap 240 400");
		Play.Do(runner, "press StoreGeneral/pinata Collect");
		Assert.Equal(souls + 1000, Stats.souls);
		Assert.Equal(feathers + 1, Stats.feathers);
	}

	[Fact]
	public void ASkillsNextLevelIsBoughtRefusedWhenShortAndKeptAtTheNextStart()
	{
		Runner runner = Start(Prefs());
		Play.Do(runner, "press StoreGeneral/general/upgrades_button Click");
		Play.Do(runner, "frames 1");
		string row = "StoreGeneral/upgrades/skills/container/skill0";
		Assert.Equal("1000", Play.Text(row + "/buy/text"));

		// 500 stars: refused.
		Play.Do(runner, "press " + row + " Buy");
		Assert.True(Play.Showing(row + "/buy"));
		Play.Do(runner, "press " + row + " Confirm");
		Assert.Equal(0, Skills.levels.prefs[0].content);
		Assert.Equal(500, Stats.souls);

		Stats.AddSouls(500);
		Play.Do(runner, "press " + row + " Buy");
		Assert.False(Play.Showing(row + "/buy"));
		Play.Do(runner, "press " + row + " Confirm");
		Assert.Equal(1, Skills.levels.prefs[0].content);
		Assert.Equal(0, Stats.souls);
		Assert.Equal("2500", Play.Text(row + "/buy/text"));
		Play.Do(runner, "quit");

		runner = Start(Prefs());
		Assert.Equal(1, Skills.levels.prefs[0].content);
		Play.Do(runner, "press StoreGeneral/general/upgrades_button Click");
		Play.Do(runner, "frames 1");
		Assert.Equal("2500", Play.Text(row + "/buy/text"));
	}

	[Fact]
	public void BoostsAreEquippedAndUnequippedAndTheExtraSlotsBoughtWhenTheStarsAreThere()
	{
		Runner runner = Start();
		Stats.AddSouls(24000 - Stats.souls);
		Play.Do(runner, "press StoreGeneral/general/powerups_button Click");
		Play.Do(runner, "frames 1");
		string list = "StoreGeneral/powerups/powerups/container/";

		// Extra stars (the first character's) goes in the one slot; start dash is locked.
		Play.Do(runner, "press " + list + "powerup0 Use");
		Assert.Equal(new[] { BoostsStats.Boost.ExtraStars }, BoostsStats.equip);
		Assert.True(Play.Showing(list + "powerup0/check"));
		Play.Do(runner, "press " + list + "powerup1 Use");
		Assert.Single(BoostsStats.equip);
		Play.Do(runner, "press StoreGeneral/powerups Clear 0");
		Assert.Empty(BoostsStats.equip);
		Assert.True(Play.Showing(list + "powerup0/use"));

		// The second slot costs 25000 stars: refused with 24000.
		Play.Do(runner, "press StoreGeneral/powerups Buy1");
		Play.Do(runner, "press StoreGeneral/powerups Confirm1");
		Assert.False(BoostsStats.slotExtra.content);
		Assert.Equal(24000, Stats.souls);
		Stats.AddSouls(1000);
		Play.Do(runner, "press StoreGeneral/powerups Buy1");
		Assert.False(Play.Showing("StoreGeneral/powerups/buy1_button"));
		Play.Do(runner, "press StoreGeneral/powerups Confirm1");
		Assert.True(BoostsStats.slotExtra.content);
		Assert.Equal(0, Stats.souls);
		Assert.False(Play.Showing("StoreGeneral/powerups/confirm1_button"));
	}

	[Fact]
	public void ARunShowsAndCompletesTheCurrentMissionsAndTheThirdDoneLevelsUpWithItsReward()
	{
		Runner runner = Start();
		Mission[] current = MissionManagement.GetCurrent();
		Assert.Equal(new[] { 0, 1, 2 }, System.Array.ConvertAll(current, m => m.GetID()));
		// Two of them done in earlier runs (500 m, 100 stars), as the game counts a run.
		Session earlier = new Session();
		earlier.metros = 500;
		earlier.souls = 100;
		current[0].ProcessSafe(earlier, false);
		current[1].ProcessSafe(earlier, false);
		int souls = Stats.souls;

		PlayRun(runner, () =>
		{
			// The pause screen shows the three with their progress.
			Play.Do(runner, "press StoreGeneral/hud PauseButton");
			Assert.Equal("In one run, defeat 10 enemies", Play.Text("StoreGeneral/pause/missionsC/missions/m/mission2/description"));
			Play.Do(runner, "press StoreGeneral/pause Unpause");
			Play.Do(runner, "frames 200");
			for (int i = 0; i < 10; i++) MissionManagement.MEvent(Session.Events.KillEnemy, (int)Enemy.EnemyType.Demon);
		});
		Assert.True(current[2].completed);
		Assert.Equal(1, MissionManagement.GetLevel());
		// Level 1 pays 10000 stars, once the results have shown the missions done and the level bar.
		Play.Do(runner, "frames 400");
		Assert.True(Play.Showing("StoreGeneral/getReward"));
		Assert.Equal("10000", Play.Text("StoreGeneral/getReward/prize/prize"));
		Assert.Equal(souls + 10000 + Control.instance.total, Stats.souls);
		Assert.Equal(new[] { 3, 4, 5 }, System.Array.ConvertAll(MissionManagement.GetCurrent(), m => m.GetID()));
	}

	[Fact]
	public void TheDailyMissionIsPaidOnceWhenARunCompletesIt()
	{
		Runner runner = Start();
		// Today's mission (it turns with the date) met in an earlier run, as the game counts a run.
		Session earlier = new Session();
		earlier.metros = earlier.points = earlier.souls = 100000;
		earlier.events[(int)Session.Events.KillEnemy] = earlier.events[(int)Session.Events.KillBrick] = earlier.events[(int)Session.Events.PickPowerup] = 1000;
		DailyMission.currentMission.ProcessSafe(earlier, false);
		DailyMission.Reward reward = DailyMission.GetDailyMission().reward;
		int before = Amount(reward.type);

		PlayRun(runner, () => { });
		Assert.True(Play.Showing("StoreGeneral/dailyMissionPopup"));
		Assert.Contains(reward.quantity.ToString(), Play.Text("StoreGeneral/dailyMissionPopup/reward"));
		Assert.Equal(before + reward.quantity, Amount(reward.type) - (reward.type == DailyMission.RewardTypes.Coins ? Control.instance.total : 0));
		Play.Do(runner, "press StoreGeneral/dailyMissionPopup Continue");
		Assert.True(Play.Showing("StoreGeneral/results"));

		// Paid once: the next run has no popup.
		Play.Do(runner, "press StoreGeneral/results PlayButton");
		Play.Do(runner, "frames 30");
		Play.Do(runner, "press StoreGeneral/hud PauseButton");
		Play.Do(runner, "press StoreGeneral/pause Quit");
		Play.Do(runner, "frames 10");
		if (Play.Showing("StoreGeneral/petPiratePopup")) Play.Do(runner, "press StoreGeneral/petPiratePopup Continue");
		Assert.False(Play.Showing("StoreGeneral/dailyMissionPopup"));
	}

	static int Amount(DailyMission.RewardTypes _type)
	{
		return _type == DailyMission.RewardTypes.Coins ? Stats.souls : _type == DailyMission.RewardTypes.Runes ? Stats.feathers : Stats.pinatas;
	}

	[Fact]
	public void TheDailyRewardIsPaidOnceADayAndGrowsOnDaysInARow()
	{
		Runner runner = Play.ToMenus(Prefs());
		Assert.True(Play.Showing("StoreGeneral/daily"));
		Play.Do(runner, "press StoreGeneral/daily Collect");
		Assert.Equal(500, Stats.souls);
		Play.Do(runner, "quit");

		// The same day: nothing.
		runner = Play.ToMenus(Prefs());
		Assert.False(Play.Showing("StoreGeneral/daily"));
		// Collected yesterday (the stored day moved back): day 2 pays 1000.
		(SaveCentral.GetPref("dr_lastday") as PrefInt).SetValue(DailyRewardStats.GetToday() - 1, false);
		Play.Do(runner, "quit");
		runner = Play.ToMenus(Prefs());
		Assert.True(Play.Showing("StoreGeneral/daily"));
		Assert.True(Play.Showing("StoreGeneral/daily/day2_label/check"));
		Play.Do(runner, "press StoreGeneral/daily Collect");
		Assert.Equal(1500, Stats.souls);
	}

	[Fact]
	public void StatisticsShowTheRunsAndAnAchievementMetUnlocksItsPet()
	{
		Runner runner = Start();
		PlayRun(runner, () => { });
		int points = Control.instance.points;
		Play.Do(runner, "press StoreGeneral/general Stats");
		Assert.True(Play.Showing("StoreGeneral/stats"));
		Assert.Equal(points.ToString(), Play.Text("StoreGeneral/stats/single/vl1"));
		Assert.Equal("1", Play.Text("StoreGeneral/stats/lifetime/vl1"));

		// Both extra boost slots: the achievement gives the Clover pet.
		Play.Do(runner, "press StoreGeneral/general/powerups_button Click");
		Stats.AddSouls(75000);
		Play.Do(runner, "press StoreGeneral/powerups Confirm1");
		Assert.False(PetStats.PetAvailable((int)PetStats.PetEnum.Clover));
		Play.Do(runner, "press StoreGeneral/powerups Confirm2");
		Assert.True(PetStats.PetAvailable((int)PetStats.PetEnum.Clover));
	}

	// ---------------------------------------------------------------- the rules

	[Fact]
	public void APetsRewardIsReadyOnlyOnceItsTimeHasPassedGrowsWithItsLevelAndStartsAgainOnCollecting()
	{
		Start();
		int sparkle = (int)PetStats.PetEnum.Sparkle;
		Stats.AddSouls(10000);
		Assert.True(PetStats.BuyPet(sparkle));
		PrefInt clock = Array("pettime").prefs[sparkle];
		Assert.Equal(4 * 3600, PetStats.GetRewardTime(sparkle));

		clock.SetValue(PetStats.NowSeconds() - 4 * 3600 + 60, false);
		Assert.False(PetStats.CollectAvailable(sparkle));
		clock.SetValue(PetStats.NowSeconds() - 4 * 3600, false);
		Assert.True(PetStats.CollectAvailable(sparkle));
		Assert.Equal(1, PetStats.GetCollectableCount());

		Array("petlevel").prefs[sparkle].SetValue(2, false);
		int souls = Stats.souls;
		PetStats.Collect(sparkle);
		Assert.Equal(souls + 3 * 250, Stats.souls);
		Assert.False(PetStats.CollectAvailable(sparkle));
		PetStats.Collect(sparkle);
		Assert.Equal(souls + 3 * 250, Stats.souls);
		// Not owned: never ready.
		Assert.False(PetStats.CollectAvailable((int)PetStats.PetEnum.Gift));
	}
}
