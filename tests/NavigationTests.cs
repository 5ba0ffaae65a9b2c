using Xunit;

/// <summary>Moving between the menu screens.</summary>
public class NavigationTests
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
	}
}
