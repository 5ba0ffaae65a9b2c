/*
 * Wraps the Supersonic ad agent for rewarded videos and interstitials and exposes the last
 * awakened component as instance. Initialize subscribes the event handlers, starts rewarded video
 * and requests the first interstitial. LoadInterstitial runs in two stages: it initialises once,
 * then loads. The initing and loading flags block repeat requests until a success, ready or
 * failure event clears them, and closing an interstitial requests the next one. For rewarded
 * video, VerVideo clears videoOK, the rewarded event sets it, and the close event runs FinVisto.
 */
using UnityEngine;

public class BannerIronsource : MonoBehaviour {
	public static bool initialised = false;
	public static BannerIronsource instance;
	string appKey = "YOUR_IRONSOURCE_APP_KEY";

	[HideInInspector] public bool onVideo;

	float cooldown;

	bool loading;
	bool initing;
	bool inited;
	bool videoOK = false;

	public bool videoDisponible {
		get{
			return Supersonic.Agent.isRewardedVideoAvailable();
		}
	}

	public bool interstitialDisponible {
		get{
			return Supersonic.Agent.isInterstitialReady();
		}
	}

	void Awake(){
		instance = this;
		Supersonic.Agent.start();
	}

	public void Initialize(){
		SupersonicEvents.onRewardedVideoAdRewardedEvent += VideoOK;
		SupersonicEvents.onRewardedVideoAdClosedEvent += VideoVisto;

		SupersonicEvents.onInterstitialInitSuccessEvent += InterstitialInitSuccessEvent;
		SupersonicEvents.onInterstitialInitFailedEvent += InterstitialInitFailEvent;
		SupersonicEvents.onInterstitialReadyEvent += InterstitialReadyEvent;
		SupersonicEvents.onInterstitialLoadFailedEvent += InterstitialLoadFailedEvent;
		SupersonicEvents.onInterstitialCloseEvent += InterstitialAdClosedEvent;

		Supersonic.Agent.start();
		Supersonic.Agent.initRewardedVideo(appKey, SystemInfo.deviceUniqueIdentifier);

		LoadInterstitial();
	}

	public void LoadInterstitial(){
		// No request is made when ads are off, a request is pending or the device is offline. A
		// failure event clears its flag, so the next call retries; after a failed init inited is
		// still false, so init is tried again.
		if(!Stats.noads && !initing && !loading && Application.internetReachability != NetworkReachability.NotReachable){
			if(!inited){
				Supersonic.Agent.initInterstitial(appKey, SystemInfo.deviceUniqueIdentifier);
				initing = true;
			} else {
				Supersonic.Agent.loadInterstitial();
				loading = true;
			}
		}
	}

	void InterstitialInitSuccessEvent(){
		inited = true;
		initing = false;
		LoadInterstitial();
	}

	void InterstitialInitFailEvent(SupersonicError _error){
		initing = false;
	}

	void InterstitialAdClosedEvent(){
		LoadInterstitial();
	}

	void InterstitialReadyEvent(){
		loading = false;
	}

	void InterstitialLoadFailedEvent(SupersonicError _error){
		loading = false;
	}






	void VideoOK(SupersonicPlacement _placement){
		videoOK = true;
	}

	void VideoOK(){
		// the video has been viewed completely, give the user the reward
		videoOK = true;
	}
	
	public void VideoVisto(){
		// the video has been closed returning to the game
		FinVisto();
	}

	public void FinVisto(){
		// Publi.Return runs only if the rewarded event fired before the close. Both flags are
		// reset either way, so the next video starts clean.
		if(videoOK) Publi.Return();

		videoOK = false;
		onVideo = false;
	}

	public void VerVideo(){
		videoOK = false;
		onVideo = true;
		if(videoDisponible){
			Supersonic.Agent.showRewardedVideo();
			onVideo = true;
		}
	}

	public void VerInterstitial(){
		Supersonic.Agent.showInterstitial();
	}

	void OnApplicationPause(bool isPaused) {
		if (isPaused) {
			Supersonic.Agent.onPause();
		} else {
			Supersonic.Agent.onResume();
		}
	}
}
