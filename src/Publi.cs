/*
 * Static gate for ads: rewarded videos and interstitials go through the BannerIronsource
 * singleton. Interstitials are throttled by the shared timestamp `time`, which is compared against
 * a server-configured interval (default 120 seconds). Showing or cancelling an interstitial resets
 * that timestamp. A saved daily counter of rune videos refills to maxVideos when the stored day
 * index falls behind today. Return hands out the reward after a video according to which store
 * panel is open.
 */
using UnityEngine;
using System;

public static class Publi{

	public const float interstitialTime=120f;
	/// <summary>
	/// Realtime of the last interstitial shown or cancelled. It starts at 0, so the first
	/// interstitial waits one interval from app start.
	/// </summary>
	static float time=0;
	const int maxVideos=5;
	public const int runeReward=1;

	public static bool videoDisponible{
		get{
			return BannerIronsource.instance.videoDisponible;
		}
		// The setter discards its value, so availability always reflects the singleton.
		set{

		}
	}

	public static int runeVideos{
		get{
			// Lazy daily refill: with a stored day of 10 and today 11, the stored day becomes 11
			// and the count becomes 5. VideoStore then decrements it per reward.
			if(SaveCentral.GetInt("vdDate")<DailyRewardStats.GetDays(DateTime.Now)){
				SaveCentral.SetInt("vdDate",DailyRewardStats.GetDays(DateTime.Now));
				SaveCentral.SetInt("seenVideos",maxVideos);
			}
			return SaveCentral.GetInt("seenVideos");
		}
		set{
			SaveCentral.SetInt("seenVideos",value);
		}
	}



	/// <summary>
	/// Returns the provider label when a video was started, otherwise "None".
	/// </summary>
	public static string VerVideo(){
		if(BannerIronsource.instance.videoDisponible){
			BannerIronsource.instance.VerVideo();
			return "Ironsource";
		}else{
			return "None";
		}
	}

	public static void CancelInterstitial(){
		time=Time.realtimeSinceStartup;
	}

	public static void ReloadInterstitial(){
		BannerIronsource.instance.LoadInterstitial();
	}

	/// <summary>
	/// Same checks as CheckInterstitial, but it shows nothing. Example: interval 120, last at 100
	/// s, now 200 s gives 100 &lt; 120, so false.
	/// </summary>
	public static bool PreCheckInterstitial(){
		if(Stats.noads){
			return false;
		}
		if((Time.realtimeSinceStartup-time)<ServerConfigs.GetInt("interstitial",Mathf.RoundToInt(interstitialTime))){
			return false;
		}
		if(BannerIronsource.instance.interstitialDisponible){
			return true;
		}else{
			return false;
		}
	}
		
	public static string CheckInterstitial(){
		if(Stats.noads){
			return "None";
		}
		if((Time.realtimeSinceStartup-time)<ServerConfigs.GetInt("interstitial",Mathf.RoundToInt(interstitialTime))){
			return "None";
		}
		if(BannerIronsource.instance.interstitialDisponible){
			BannerIronsource.instance.VerInterstitial();
			// Restarts the throttle interval only when an interstitial was actually requested.
			time=Time.realtimeSinceStartup;
			return "ChartBoost";
		}else{
			return "None";
		}
	}

	public static void GoIngame(){
	}

	static void VideoStore(){
		runeVideos--;
		Stats.AddFeathers(runeReward);
		AnalyticsSS.Event("Video:freerune");
		AnalyticsSS.DoEvent("firstfreerune");
		StoreGeneral.instance.shareReward_C.Show(true);
		if(StoreGeneral.instance.m_meemos!=null && StoreGeneral.instance.meemos_C.gameObject.activeSelf){
			VideoLabel.instance.Refresh();
		}
	}

	/// <summary>
	/// The meemos panel takes priority, then the pinata panel; anything else is treated as a
	/// revive.
	/// </summary>
	public static void Return(){
		if(StoreGeneral.instance.m_meemos!=null && StoreGeneral.instance.meemos_C.gameObject.activeSelf){
			VideoStore();
		}else if(StoreGeneral.instance.m_pinata!=null && StoreGeneral.instance.pinata_C.gameObject.activeSelf){
			Pinata.seenVideo=true;
			AnalyticsSS.Event("Video:pinata");
			AnalyticsSS.DoEvent("firstvideopinata");
		}else{
			StoreGeneral.instance.saveme_C.Hide();
			Control.instance.PickFreeRevive ();
			StoreGeneral.instance.jackpot_C.Show();
			AnalyticsSS.Event("Video:revive");
			AnalyticsSS.DoEvent("firstvideorevive");
		}
	}
}
