using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The run: from the play button through the tutorial, the lanes, the dashes, pickups,
/// hazards, pets, the bonus level, death, revive, pause and the results, through the example.</summary>
public class RunTests : GameTest
{
	const string PlayTap = "tap 240 136";
	const string PauseTap = "tap 460 780";

	/// <summary>A first start in the menus; the tutorial marked done unless asked for, and the
	/// daily reward collected unless asked to leave it.</summary>
	static Runner Menus(bool tutorial = false, bool collect = true)
	{
		Runner runner = Play.ToMenus();
		if (!tutorial) SaveCentral.SetBool("tutorial", true);
		if (collect && Play.Showing("StoreGeneral/daily")) Play.Do(runner, "press StoreGeneral/daily Collect");
		return runner;
	}

	/// <summary>A run started from the menus, with no new hazards from the level itself: the
	/// test places what it needs (Control.peaceTime is the game's own quiet time).</summary>
	static Runner QuietRun()
	{
		Runner runner = Menus();
		Play.Do(runner, PlayTap);
		Assert.True(Control.reallyStarted);
		Control.instance.peaceTime = 1000f;
		// Past the leap every run starts with (it breaks walls).
		Play.Do(runner, "frames 70");
		Assert.False(Control.instance.onJump);
		EngineHost.Call(() => Control.instance.ClearScene());
		Play.Do(runner, "frames 2");
		return runner;
	}

	/// <summary>A pooled entity placed in a lane, DY above the player, as Flow places them.</summary>
	static Entity Spawn(string name, int lane, float dy)
	{
		Entity e = null;
		EngineHost.Call(() => e = EntityPool.Spawn(name, new Vector3(Flow.GetPos(lane), Player.y + dy, 0f)));
		return e;
	}

	static Vector3 Player { get { return Control.instance.player.transform.position; } }

	/// <summary>A held touch moved DX, DY pixels and let go (the swipe scheme's gesture).</summary>
	static void Swipe(Runner runner, int dx, int dy)
	{
		Play.Do(runner, "down 240 300");
		Play.Do(runner, "move " + (240 + dx) + " " + (300 + dy));
		Play.Do(runner, "up");
	}

	/// <summary>Dies on a wall placed in the player's lane, and waits for what follows.</summary>
	static void Die(Runner runner)
	{
		Spawn("megabrick", Control.instance.currentTarget, 3f);
		Play.Do(runner, "frames 45");
		Assert.True(Control.dead);
		Play.Do(runner, "frames 70");
	}

	// ---------------------------------------------------------------- jobs

	[Fact]
	public void PlayStartsARunFromTheMenusOnceThePopupsAreClosed()
	{
		Runner runner = Menus(collect: false);
		Assert.True(Play.Showing("StoreGeneral/daily"));
		Play.Do(runner, PlayTap);
		Assert.False(Control.reallyStarted);

		Play.Do(runner, "press StoreGeneral/daily Collect");
		Stats.AddSouls(10000);
		int souls = Stats.souls;
		Play.Do(runner, PlayTap);
		Assert.True(Play.Showing("StoreGeneral/burstpopup"));
		Assert.False(Control.reallyStarted);
		// A tap away from the offer starts the run without it.
		Play.Do(runner, "tap 240 700");

		Assert.True(Control.reallyStarted);
		Assert.False(Control.instance.levelDash);
		Assert.Equal(souls, Stats.souls);
		Assert.True(Play.Showing("StoreGeneral/hud"));
		Assert.False(Play.Showing("StoreGeneral/home"));
		Play.Do(runner, "frames 60");
		Assert.True(LevelSystem.instance.metros > 20f);
		Assert.Equal(Mathf.FloorToInt(LevelSystem.instance.metros) / 10, int.Parse(Play.Text("StoreGeneral/hud/distance").TrimEnd('m')) / 10);
	}

	[Fact]
	public void TheFirstRunIsTheTutorialWhichShowsEachHintAndEndsAtHome()
	{
		Runner runner = Menus(tutorial: true);
		Play.Do(runner, PlayTap);
		Assert.True(Tutorial.running);
		// Quit from the pause: the next play starts the tutorial over.
		Play.Do(runner, "press StoreGeneral/hud PauseButton");
		Play.Do(runner, "press StoreGeneral/pause Quit");
		Assert.False(Tutorial.running);
		Play.Do(runner, "frames 90");
		Play.Do(runner, "press StoreGeneral GoHome");
		Play.Do(runner, PlayTap);
		Assert.True(Tutorial.running);
		Tutorial tutorial = StoreGeneral.instance.tutorial;
		Assert.Equal(0, tutorial.step);
		HashSet<int> hints = new HashSet<int>();
		float bonusFrom = -1f;
		for (int i = 0; i < 8000 && Tutorial.running; i++)
		{
			if (tutorial.doBonus && bonusFrom < 0f) bonusFrom = Time.time;
			// A hint read a frame after it came up (its words are set as it starts).
			string hint = "StoreGeneral/tutorial/mes/" + tutorial.step;
			bool showing = Play.Showing(hint);
			Pilot(runner);
			if (showing && Play.Showing(hint))
			{
				Assert.NotEqual("", Play.Text(hint));
				hints.Add(tutorial.step);
			}
		}
		Assert.False(Tutorial.running);
		Assert.True(SaveCentral.GetBool("tutorial"));
		// The bonus lasts its five seconds.
		Assert.InRange(Time.time - bonusFrom, 5f, 6f);

		// The last hint waits for a tap, which takes the player home with the souls won.
		for (int i = 0; i < 300 && !(Play.Showing("StoreGeneral/tutorial/mes/4") && !Flow.instance.PortalPresent()); i++) Play.Do(runner, "frames 1");
		Play.Do(runner, "frames 1");
		hints.Add(4);
		Assert.NotEqual("", Play.Text("StoreGeneral/tutorial/mes/4"));
		int souls = Stats.souls;
		int won = Control.instance.total;
		Assert.True(won > 0);
		Play.Do(runner, "tap 240 400");
		Assert.Equal(new int[] { 0, 1, 2, 3, 4 }, new List<int>(hints).ToArray());
		Assert.True(Play.Showing("StoreGeneral/home"));
		Assert.False(Play.Showing("StoreGeneral/tutorial"));
		Assert.False(Control.reallyStarted);
		Assert.Equal(souls + won, Stats.souls);
	}

	/// <summary>Plays the tutorial as a player would: away from the walls that can't be broken,
	/// dashing into the rest (and, at the dash step, going to meet them), over to the souls.</summary>
	static void Pilot(Runner runner)
	{
		if (!Control.reallyStarted || Control.dead)
		{
			Play.Do(runner, "frames 1");
			return;
		}
		int lane = Control.instance.currentTarget;
		float[] hazard = { 99f, 99f, 99f };
		bool[] breakable = new bool[3];
		float[] soul = { 99f, 99f, 99f };
		foreach (Entity e in EntityPool.activeEntities)
		{
			float dy = e.transform.position.y - Player.y;
			int l = Mathf.Clamp(Mathf.RoundToInt(e.transform.position.x * 3f / (2f * Control.limit)) + 1, 0, 2);
			if (dy < -0.5f || dy > 8f) continue;
			if ((e is Brick || e is Enemy || e is MegaBrick) && dy < hazard[l])
			{
				hazard[l] = dy;
				breakable[l] = !(e is MegaBrick);
			}
			else if (e is Soul && dy > 0f && dy < soul[l]) soul[l] = dy;
		}
		int target = lane;
		if (hazard[lane] < 2.2f && breakable[lane])
		{
			if (!Control.instance.onSuperDash)
			{
				Swipe(runner, 0, 200);
				return;
			}
		}
		else if (hazard[lane] < 4f && !breakable[lane])
		{
			target = hazard[(lane + 1) % 3] > hazard[(lane + 2) % 3] ? (lane + 1) % 3 : (lane + 2) % 3;
		}
		else if (StoreGeneral.instance.tutorial.step == 2)
		{
			for (int l = 0; l < 3; l++) if (breakable[l] && hazard[l] > 1.5f && hazard[l] < 6f) target = l;
		}
		else if (soul[lane] > 5f)
		{
			for (int l = 0; l < 3; l++) if (soul[l] < 6f && hazard[l] > 4f && (target == lane || soul[l] < soul[target])) target = l;
		}
		if (target == lane) Play.Do(runner, "frames 1");
		else Swipe(runner, target == (lane + 1) % 3 ? 200 : -200, 0);
	}

	[Fact]
	public void TheSchemeChosenInTheOptionsMovesThePlayerBetweenTheLanes()
	{
		Runner runner = Menus();
		Play.Do(runner, "press StoreGeneral/general Options");
		Play.Do(runner, "press StoreGeneral/options ToggleMode");
		Assert.Equal("Tap", Play.Text("StoreGeneral/options/mode_button/text"));
		Play.Do(runner, "press StoreGeneral Back");
		Play.Do(runner, PlayTap);
		Play.Do(runner, "frames 10");

		// The right third of the screen goes one lane right, the left third one lane left.
		Play.Do(runner, "tap 420 300");
		Play.Do(runner, "frames 20");
		Assert.Equal(2, Control.instance.currentTarget);
		Assert.Equal(Flow.GetPos(2), Player.x, 3);
		Assert.Equal(2, Flow.instance.current);
		Play.Do(runner, "tap 60 300");
		Play.Do(runner, "tap 60 300");
		Play.Do(runner, "frames 20");
		Assert.Equal(0, Control.instance.currentTarget);
		Assert.Equal(Flow.GetPos(0), Player.x, 3);
		// The middle dashes instead.
		Play.Do(runner, "tap 240 300");
		Assert.True(Control.instance.onSuperDash);
		Assert.Equal(0, Control.instance.currentTarget);
	}

	[Fact]
	public void TheAttackDashBreaksWallsAndTheBurstDashRunsThroughEverything()
	{
		Runner runner = Menus();
		Stats.AddSouls(10000);
		int souls = Stats.souls;
		Play.Do(runner, PlayTap);
		// A tap on the offer buys it before the run starts.
		Play.Do(runner, "tap 240 380");
		Assert.Equal(souls - 10000, Stats.souls);
		Assert.True(Control.instance.levelDash);
		Control.instance.peaceTime = 1000f;
		EngineHost.Call(() => Control.instance.ClearScene());

		// The burst: far faster, a wall that can't be broken harmless, an enemy drawn in and killed.
		float metros = LevelSystem.instance.metros;
		Entity wall = Spawn("megabrick", 1, 4f);
		Entity mummy = Spawn("mummy", 0, 6f);
		Play.Do(runner, "frames 60");
		Assert.False(Control.dead);
		Assert.False(mummy.active);
		Assert.True(LevelSystem.instance.metros - metros > 3f * 24f);
		Assert.True(Control.instance.boostDistance < 5000f);

		// Its distance run out, the attack dash breaks a wall for 50 points.
		Control.instance.boostDistance = 1f;
		Play.Do(runner, "frames 100");
		Assert.False(Control.instance.levelDash);
		int bonus = Control.instance.bonusPoints;
		Entity brick = Spawn("brick", 1, 4f);
		Play.Do(runner, "frames 25");
		Swipe(runner, 0, 200);
		Play.Do(runner, "frames 20");
		Assert.False(brick.active);
		Assert.False(Control.dead);
		Assert.False(Control.instance.danger);
		Assert.Equal(bonus + 50, Control.instance.bonusPoints);
	}

	[Fact]
	public void SoulsFeathersBoxesAndPinatasAreCollected()
	{
		Runner runner = QuietRun();
		int feathers = Stats.feathers;
		int pinatas = Stats.pinatas;

		// A streak of five souls pays its length as a bonus once all are taken.
		Streak streak = new Streak(5);
		for (int i = 0; i < 5; i++) ((Soul)Spawn("soul", 1, 3f + i)).streak = streak;
		Play.Do(runner, "frames 90");
		Assert.Equal(5, Control.instance.total);
		Assert.Equal(5, Control.instance.bonusPoints);
		Assert.Equal("5", Play.Text("StoreGeneral/hud/souls"));
		Assert.InRange(int.Parse(Play.Text("StoreGeneral/hud/score")), Control.instance.points - 2, Control.instance.points);

		Spawn("bubbleSoulRed", 1, 3f);
		Spawn("feather", 1, 5f);
		Spawn("pinataingame", 1, 7f);
		Entity box = Spawn("box", 1, 9f);
		Play.Do(runner, "frames 150");
		Assert.Equal(20, Control.instance.total);
		Assert.Equal("20", Play.Text("StoreGeneral/hud/souls"));
		Assert.Equal(feathers + 1, Stats.feathers);
		Assert.Equal(pinatas + 1, Stats.pinatas);
		// The box opened and let out what it held.
		Assert.False(box.active);
		Assert.Contains(EntityPool.activeEntities, e => e.doCarry || e.transform.position.y > Player.y + 2f);
	}

	[Fact]
	public void AWallHitLeavesThePlayerBurningAndASecondOneIsFatal()
	{
		Runner runner = QuietRun();
		Spawn("brick", 1, 3f);
		Play.Do(runner, "frames 45");
		Assert.True(Control.instance.danger);
		Assert.False(Control.dead);

		Spawn("brick", 1, 3f);
		Play.Do(runner, "frames 45");
		Assert.True(Control.dead);
		Play.Do(runner, "frames 70");
		// With nothing to pay a revive with, the run ends.
		Assert.False(Control.reallyStarted);
		Assert.True(Play.Showing("StoreGeneral/results"));
	}

	[Fact]
	public void EnemiesDieToADashOrWingsAndKillOtherwise()
	{
		Runner runner = QuietRun();
		Entity mummy = Spawn("mummy", 1, 5f);
		Play.Do(runner, "frames 30");
		Swipe(runner, 0, 200);
		Play.Do(runner, "frames 40");
		Assert.False(mummy.active);
		Assert.Equal(1, MissionManagement.currentSession.kills[(int)Enemy.EnemyType.Demon]);
		// Its soul flew to the counter.
		Assert.Equal(1, Control.instance.total);

		Control.instance.PickWings();
		Entity gargoyle = Spawn("gargoyle", 1, 4f);
		Play.Do(runner, "frames 60");
		Assert.False(gargoyle.active);
		Assert.Equal(1, MissionManagement.currentSession.kills[(int)Enemy.EnemyType.Gargoyle]);

		Play.Do(runner, "frames 300");
		Assert.False(Control.instance.wings);
		Spawn("succubus", 1, 4f);
		Play.Do(runner, "frames 60");
		Assert.True(Control.dead);
	}

	[Fact]
	public void WingsMagnetAndThunderEachLastTheirTime()
	{
		Runner runner = QuietRun();
		Spawn("wing", 1, 3f);
		Spawn("magnet", 1, 3.5f);
		Spawn("thunder", 1, 4f);
		Play.Do(runner, "frames 50");
		Assert.True(Control.instance.wings);
		Assert.True(Control.magnetic);
		Assert.True(Thunder.instance.activated);
		Assert.Equal(3, MissionManagement.currentSession.events[(int)Session.Events.PickPowerup]);

		// The magnet pulls a soul over from another lane; the thunder strikes an enemy in another.
		Spawn("soul", 0, 4f);
		Entity mummy = Spawn("mummy", 2, 5f);
		Play.Do(runner, "frames 90");
		Assert.False(mummy.active);
		// The soul, and the one the mummy dropped.
		Assert.Equal(2, Control.instance.total);

		Play.Do(runner, "frames 200");	// 5.3 s since the pickups
		Assert.False(Control.instance.wings);
		Assert.True(Control.magnetic);
		Assert.True(Thunder.instance.activated);
		Play.Do(runner, "frames 180");	// 8.3 s
		Assert.False(Control.magnetic);
		Assert.False(Thunder.instance.activated);
	}

	[Fact]
	public void TheChosenPetJoinsTheRunAPetBubbleAddsOneAndTheShieldPetSavesAHit()
	{
		Runner runner = Menus();
		PetStats.OpenEgg(7);	// Nurse Bay: a shield
		PetStats.OpenEgg(27);
		PetStats.pet = 7;
		Play.Do(runner, PlayTap);
		Play.Do(runner, "frames 5");
		Control.instance.peaceTime = 1000f;
		Assert.Single(Pet.pets);
		Assert.Equal(7, Pet.pets[0].pIndex);
		Assert.True(Control.pshield);

		Spawn("petBubble", 1, 3f);
		Play.Do(runner, "frames 60");
		Assert.Equal(2, Pet.pets.Count);
		Assert.Equal(27, Pet.pets[1].pIndex);
		Assert.Equal(new List<int> { 7, 27 }, MissionManagement.currentSession.pets);

		Spawn("megabrick", 1, 3f);
		Play.Do(runner, "frames 45");
		Assert.False(Control.dead);
		Assert.False(Control.pshield);
		// The pets follow the player to its lane.
		Swipe(runner, 200, 0);
		Play.Do(runner, "frames 120");
		Assert.All(Pet.pets, p => Assert.InRange(p.transform.position.x, Player.x - 1.5f, Player.x + 1.5f));
	}

	[Fact]
	public void AFullMeterSummonsAPortalIntoTheBonusLevelAndBack()
	{
		Runner runner = QuietRun();
		Control.instance.dash = 0.99f;
		Spawn("soul", 1, 3f);
		Play.Do(runner, "frames 80");
		Assert.True(Flow.instance.PortalPresent());
		Assert.Equal(0f, Control.instance.dash);

		for (int i = 0; i < 300 && !LevelSystem.instance.onBonus; i++) Play.Do(runner, "frames 1");
		Assert.True(LevelSystem.instance.onBonus);
		Assert.Equal(1, MissionManagement.currentSession.portals);
		Play.Do(runner, "frames 30");
		Assert.True(LevelSystem.instance.onBonusVisually);

		// The fever level: souls in every lane until its time is up, then a portal out.
		int total = Control.instance.total;
		int frames = 0;
		for (; frames < 1200 && LevelSystem.instance.onBonus; frames++) Play.Do(runner, "frames 1");
		Assert.False(LevelSystem.instance.onBonus);
		Assert.InRange(frames / 60f, Skills.GetFeverTime(), Skills.GetFeverTime() + 4f);
		Assert.True(Control.instance.total - total >= 20, "souls in the bonus: " + (Control.instance.total - total));
		Play.Do(runner, "frames 30");
		Assert.False(LevelSystem.instance.onBonusVisually);
		Assert.True(Control.reallyStarted);
		Assert.False(Control.dead);
	}

	[Fact]
	public void DeathOffersARevivePaidInRunesButNoVideoWhenNoneIsReady()
	{
		Runner runner = QuietRun();
		Stats.AddFeathers(1);
		Die(runner);
		Assert.True(Play.Showing("StoreGeneral/saveme"));
		Assert.False(Play.Showing("StoreGeneral/hud"));
		Assert.Equal("1", Play.Text("StoreGeneral/saveme/saveme1/price"));
		Assert.False(Play.Showing("StoreGeneral/saveme/saveme_free"));

		Play.Do(runner, "press StoreGeneral/saveme Over");
		Assert.False(Play.Showing("StoreGeneral/saveme"));
		Assert.True(Play.Showing("StoreGeneral/results"));
		Assert.False(Control.reallyStarted);
		Assert.True(LevelSystem.instance.limbo);
		Assert.Equal(1, Stats.feathers);
	}

	[Fact]
	public void AReviveByVideoSpinsTheWheelAndThePlayerFliesOn()
	{
		Runner runner = QuietRun();
		Supersonic.OfferRewardedVideoForTest();
		Die(runner);
		Assert.True(Play.Showing("StoreGeneral/saveme/saveme_free"));
		Assert.False(Play.Showing("StoreGeneral/saveme/saveme1"));

		Play.Do(runner, "press StoreGeneral/saveme FreeRestart");
		Play.Do(runner, "frames 5");
		Assert.True(Play.Showing("StoreGeneral/jackpot"));
		Assert.False(Play.Showing("StoreGeneral/saveme"));
		Assert.True(Control.instance.free_restart);
		Play.Do(runner, "frames 130");
		Assert.False(Play.Showing("StoreGeneral/jackpot"));
		Assert.False(Control.dead);
		Assert.Equal(1, Control.instance.restarts);
		Assert.True(Play.Showing("StoreGeneral/hud"));

		float metros = LevelSystem.instance.metros;
		Play.Do(runner, "frames 60");
		Assert.True(LevelSystem.instance.metros > metros + 20f);
		Assert.True(Control.reallyStarted);
	}

	[Fact]
	public void PauseStopsTheRunResumesAfterTheCountdownAndQuitsToTheResults()
	{
		Runner runner = QuietRun();
		Play.Do(runner, PauseTap);
		Assert.True(Play.Showing("StoreGeneral/pause"));
		float metros = LevelSystem.instance.metros;
		Play.Do(runner, "frames 60");
		Assert.Equal(metros, LevelSystem.instance.metros);

		Play.Do(runner, "press StoreGeneral/pause Unpause");
		Play.Do(runner, "frames 1");
		Assert.Equal("3", Play.Text("StoreGeneral/pause/pause"));
		Play.Do(runner, "frames 30");
		Assert.Equal(metros, LevelSystem.instance.metros);
		Play.Do(runner, "frames 70");
		Assert.False(Play.Showing("StoreGeneral/pause"));
		Assert.True(LevelSystem.instance.metros > metros);

		// The back key asks before closing, over the pause screen; pressed again it answers no.
		Play.Do(runner, "back");
		Assert.True(Play.Showing("StoreGeneral/sureclose"));
		Assert.True(Play.Showing("StoreGeneral/pause"));
		Play.Do(runner, "back");
		Assert.False(Play.Showing("StoreGeneral/sureclose"));
		Assert.True(Control.instance.paused);

		Play.Do(runner, "press StoreGeneral/pause Quit");
		Assert.False(Play.Showing("StoreGeneral/pause"));
		Assert.True(Play.Showing("StoreGeneral/results"));
		Assert.False(Control.reallyStarted);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TheResultsShowTheRunMoveTheMissionsOnGiveTheLevelRewardAndPlayAgain()
	{
		Runner runner = QuietRun();
		// A run that meets the first three missions: 500 m, 100 souls, 10 enemies.
		LevelSystem.instance.metros = 600f;
		Control.instance.total = 120;
		for (int i = 0; i < 10; i++) MissionManagement.MEvent(Session.Events.KillEnemy, 0);
		int souls = Stats.souls;
		Die(runner);

		Assert.True(Play.Showing("StoreGeneral/results"));
		Assert.Equal(souls + 120, Stats.souls);
		Assert.Equal("New record!", Play.Text("StoreGeneral/results/c/c/stats/normal/score_title"));
		Assert.Equal(Control.instance.points.ToString(), Play.Text("StoreGeneral/results/c/c/stats/normal/score"));
		Assert.StartsWith("60", Play.Text("StoreGeneral/results/c/c/stats/normal/distance"));
		Assert.Equal("120", Play.Text("StoreGeneral/results/c/c/stats/normal/souls"));
		Assert.Equal("Level 0", Play.Text("StoreGeneral/results/c/c/missions/text_level"));
		// The three met missions make way for new ones.
		Assert.DoesNotContain(Play.Text("StoreGeneral/results/c/c/missions/gMissionNew0/name"), new string[] { "Mission 1", "Mission 2", "Mission 3" });

		int reward = Stats.souls;
		for (int i = 0; i < 600 && !Play.Showing("StoreGeneral/getReward"); i++) Play.Do(runner, "frames 1");
		Assert.True(Play.Showing("StoreGeneral/getReward"));
		Assert.Equal("Level 1", Play.Text("StoreGeneral/results/c/c/missions/text_level"));
		Assert.Equal("Level 1 reached! Here is your reward:", Play.Text("StoreGeneral/getReward/description"));
		Play.Do(runner, "press StoreGeneral/getReward Continue");
		Assert.False(Play.Showing("StoreGeneral/getReward"));
		Assert.True(Stats.souls > reward);

		// The reward's souls are enough for the burst offer.
		Play.Do(runner, "press StoreGeneral/results PlayButton");
		Assert.False(Play.Showing("StoreGeneral/results"));
		Assert.True(Play.Showing("StoreGeneral/burstpopup"));
		Play.Do(runner, "press StoreGeneral/burstpopup Continue");
		Assert.True(Control.reallyStarted);
		Assert.Equal(0, Control.instance.total);
		Assert.True(LevelSystem.instance.metros < 5f);
	}

	// ---------------------------------------------------------------- rules

	[Fact]
	public void TheLanesWrapAroundAtTheEdges()
	{
		Runner runner = QuietRun();
		Swipe(runner, 200, 0);
		Play.Do(runner, "frames 20");
		Assert.Equal(2, Control.instance.currentTarget);

		// Right of the right lane is the left lane, reached through the edge.
		Swipe(runner, 200, 0);
		Assert.Equal(0, Control.instance.currentTarget);
		Assert.Equal(2, Flow.instance.prev);
		Assert.True(Player.x > Flow.GetPos(2));
		Play.Do(runner, "frames 20");
		Assert.Equal(Flow.GetPos(0), Player.x, 3);

		Swipe(runner, -200, 0);
		Assert.True(Player.x < Flow.GetPos(0));
		Play.Do(runner, "frames 20");
		Assert.Equal(2, Control.instance.currentTarget);
		Assert.Equal(Flow.GetPos(2), Player.x, 3);
	}

	[Fact]
	public void TheShieldTakesOneHitAndTheNextKills()
	{
		Runner runner = QuietRun();
		Control.shield = true;
		Play.Do(runner, "frames 1");
		Assert.True(Play.Showing("player/shield"));
		// An elemental's fireball, flying in from the left.
		EngineHost.Call(() => EntityPool.Spawn("fireball", Player + new Vector3(-1.5f, 1.5f, 0f)).direction = false);
		Play.Do(runner, "frames 30");
		Assert.False(Control.dead);
		Assert.False(Control.shield);
		Assert.False(Play.Showing("player/shield"));
		Assert.True(MissionManagement.currentSession.shieldLost);

		Play.Do(runner, "frames 60");
		Entity chain = Spawn("brickRotate", 1, 3f);
		Play.Do(runner, "frames 10");
		// The chain's balls spin at the size fitted to the screen's shape.
		for (int i = 0; i < chain.transform.childCount; i++)
		{
			Transform ball = chain.transform.GetChild(i);
			if (ball.gameObject.activeSelf) Assert.Equal(Camera.main.aspect / 0.625f, Mathf.Abs(ball.localScale.x), 3);
		}
		Play.Do(runner, "frames 50");
		Assert.True(Control.dead);
	}

	[Fact]
	public void ATapOnTheVideoButtonRevivesByVideoAndKeepsTheRunes()
	{
		Runner runner = QuietRun();
		Stats.AddFeathers(1);
		Supersonic.OfferRewardedVideoForTest();
		Die(runner);
		Assert.True(Play.Showing("StoreGeneral/saveme/saveme_free"));
		Assert.True(Play.Showing("StoreGeneral/saveme/saveme1"));
		Play.Do(runner, "tap 130 380");
		Play.Do(runner, "frames 5");
		Assert.True(Control.instance.free_restart);
		Assert.Equal(1, Stats.feathers);
	}

	[Fact]
	public void EachReviveCostsTwiceTheLast()
	{
		Runner runner = QuietRun();
		Stats.AddFeathers(7);
		foreach (int price in new int[] { 1, 2, 4 })
		{
			Die(runner);
			Assert.Equal(price.ToString(), Play.Text("StoreGeneral/saveme/saveme1/price"));
			int feathers = Stats.feathers;
			Play.Do(runner, "press StoreGeneral/saveme PayFeathers");
			Assert.Equal(feathers - price, Stats.feathers);
			Play.Do(runner, "frames 130");
			Assert.False(Control.dead);
			Play.Do(runner, "frames 200");
		}
		Assert.Equal(3, Control.instance.restarts);
		Assert.Equal(3, MissionManagement.currentSession.savemes);
		// Eight runes are more than are left: the run ends.
		Die(runner);
		Assert.True(Play.Showing("StoreGeneral/results"));
	}

	[Fact]
	public void TheRecordIsKeptUntilARunBeatsIt()
	{
		Runner runner = QuietRun();
		Play.Do(runner, "frames 120");
		Die(runner);
		int record = Control.instance.points;
		Assert.Equal("New record!", Play.Text("StoreGeneral/results/c/c/stats/normal/score_title"));

		// The popup after the first run closes with a tap; the next run is shorter.
		Assert.True(Play.Showing("StoreGeneral/petPiratePopup"));
		Play.Do(runner, "tap 240 400");
		Assert.False(Play.Showing("StoreGeneral/petPiratePopup"));
		Play.Do(runner, "press StoreGeneral/results PlayButton");
		Control.instance.peaceTime = 1000f;
		Play.Do(runner, "frames 30");
		Die(runner);
		Assert.True(Control.instance.points < record);
		Assert.Equal("Score", Play.Text("StoreGeneral/results/c/c/stats/normal/score_title"));
		Assert.Equal(record, (int)Achievements.GetValue(MissionManagement.Values.Points));
	}
}
