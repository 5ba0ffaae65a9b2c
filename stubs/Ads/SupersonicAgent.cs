// Stand-in for the Supersonic (ironSource) SDK's agent (the ad network): it has no ad to show
// unless a test's own call offers one (Supersonic.OfferRewardedVideoForTest /
// OfferInterstitialForTest). A shown rewarded video raises Rewarded, then Closed; an
// interstitial load without an offer fails for lack of fill.
public class SupersonicAgent
{
	const int noFill = 509;

	bool rewardedVideoInited;
	bool interstitialInited;
	bool interstitialLoaded;
	internal int offeredVideos;
	internal int offeredInterstitials;

	public bool paused { get; private set; }

	public void start()
	{
	}

	public void initRewardedVideo(string appKey, string userId)
	{
		rewardedVideoInited = true;
	}

	public bool isRewardedVideoAvailable()
	{
		return rewardedVideoInited && offeredVideos > 0;
	}

	public void showRewardedVideo()
	{
		if (!isRewardedVideoAvailable())
			return;
		offeredVideos--;
		SupersonicEvents.Later(() =>
		{
			SupersonicEvents.RaiseRewarded(new SupersonicPlacement());
			SupersonicEvents.RaiseClosed();
		});
	}

	public void initInterstitial(string appKey, string userId)
	{
		SupersonicEvents.Later(() =>
		{
			interstitialInited = true;
			SupersonicEvents.RaiseInterstitialInitSuccess();
		});
	}

	public void loadInterstitial()
	{
		SupersonicEvents.Later(() =>
		{
			if (interstitialInited && offeredInterstitials > 0)
			{
				offeredInterstitials--;
				interstitialLoaded = true;
				SupersonicEvents.RaiseInterstitialReady();
			}
			else
			{
				SupersonicEvents.RaiseInterstitialLoadFailed(new SupersonicError(noFill, "No ads to show"));
			}
		});
	}

	public bool isInterstitialReady()
	{
		return interstitialLoaded;
	}

	public void showInterstitial()
	{
		if (!interstitialLoaded)
			return;
		interstitialLoaded = false;
		SupersonicEvents.Later(SupersonicEvents.RaiseInterstitialClose);
	}

	public void onPause()
	{
		paused = true;
	}

	public void onResume()
	{
		paused = false;
	}
}
