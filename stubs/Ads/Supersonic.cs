// Stand-in for the Supersonic (ironSource) SDK's entry point: the one agent, and the test-only
// calls that give the ad network something to show.
public static class Supersonic
{
	static readonly SupersonicAgent agent = new SupersonicAgent();

	public static SupersonicAgent Agent { get { return agent; } }

	// Test-only: one rewarded video becomes available. Never called by game or host code.
	public static void OfferRewardedVideoForTest()
	{
		agent.offeredVideos++;
	}

	// Test-only: the ad network has nothing to show again. Never called by game or host code.
	public static void ResetForTest()
	{
		agent.offeredVideos = 0;
		agent.offeredInterstitials = 0;
	}

	// Test-only: the next interstitial load is filled. Never called by game or host code.
	public static void OfferInterstitialForTest()
	{
		agent.offeredInterstitials++;
	}
}
