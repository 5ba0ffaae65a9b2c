using System;
using System.IO;
using Xunit;

/// <summary>Moving between the menu screens.</summary>
public class NavigationTests : GameTest
{
	[Fact]
	public void OptionsThenStatisticsThenBackReturnsHomeAndHomeClearsTheStack()
	{
		Runner runner = Play.ToMenus();
		Assert.True(Play.Showing("StoreGeneral/home"));
		Play.Do(runner, "press StoreGeneral/general Options");
		Assert.True(Play.Showing("StoreGeneral/options"));
		Play.Do(runner, "press StoreGeneral/general Stats");
		Assert.True(Play.Showing("StoreGeneral/stats"));
		Assert.False(Play.Showing("StoreGeneral/options"));
		Play.Do(runner, "press StoreGeneral Back");
		Assert.True(Play.Showing("StoreGeneral/home"));
		Assert.Empty(StoreGeneral.instance.previousSection);

		// Options or Statistics opened over itself: back still returns home, not the quit dialog.
		foreach (string[] presses in new string[][] { new[] { "Options", "Options" }, new[] { "Stats", "Stats" }, new[] { "Options", "Stats", "Options" } })
		{
			foreach (string press in presses) Play.Do(runner, "press StoreGeneral/general " + press);
			Play.Do(runner, "back");
			Assert.True(Play.Showing("StoreGeneral/home"), string.Join(",", presses));
			Assert.False(Play.Showing("StoreGeneral/sureclose"), string.Join(",", presses));
			Assert.Empty(StoreGeneral.instance.previousSection);
		}
	}

	[Fact]
	public void EachTabAndBarButtonOpensItsScreenAndBackStepsBackToHome()
	{
		Runner runner = Play.ToMenus();
		Play.Do(runner, "press StoreGeneral/daily Collect");
		Stats.AddPinata(1, true);
		// The seven tabs along the bottom (pinatas, pets, upgrades, boosts, store, missions, social),
		// the options and statistics buttons at the top.
		string[] taps = { "tap 34 30", "tap 103 30", "tap 171 30", "tap 240 30", "tap 309 30", "tap 377 30", "tap 446 30", "tap 30 770", "tap 450 770" };
		string[] screens = { "pinata", "meemos", "upgrades", "powerups", "store", "missions", "social", "options", "stats" };
		for (int i = 0; i < taps.Length; i++)
		{
			Play.Do(runner, taps[i]);
			Assert.True(Play.Showing("StoreGeneral/" + screens[i]), screens[i]);
			Assert.False(Play.Showing("StoreGeneral/home"), screens[i]);
			Play.Do(runner, "press StoreGeneral/" + screens[i] + " Back");
			Assert.False(Play.Showing("StoreGeneral/" + screens[i]), screens[i]);
			Assert.True(Play.Showing("StoreGeneral/home"), screens[i]);
			Assert.Empty(StoreGeneral.instance.previousSection);
		}

		// Upgrades, boosts, pets: back steps through them in turn; the device's back key too.
		Play.Do(runner, "tap 171 30");
		Play.Do(runner, "tap 240 30");
		Play.Do(runner, "tap 103 30");
		Assert.Equal(3, StoreGeneral.instance.previousSection.Count);
		Play.Do(runner, "press StoreGeneral/meemos Back");
		Assert.True(Play.Showing("StoreGeneral/powerups"));
		Play.Do(runner, "back");
		Assert.True(Play.Showing("StoreGeneral/upgrades"));
		Assert.False(Play.Showing("StoreGeneral/powerups"));
		// Home from anywhere clears the way back.
		Play.Do(runner, "press StoreGeneral GoHome");
		Assert.True(Play.Showing("StoreGeneral/home"));
		Assert.False(Play.Showing("StoreGeneral/upgrades"));
		Assert.Empty(StoreGeneral.instance.previousSection);
	}
}
