/*
 * Wraps Firebase Remote Config for this game; every key is stored with the sweetsins_ prefix.
 * Initialize registers defaults once and backdates lastTime, so the first TryConnect fetches at
 * once and later calls fetch at most once per configMinutes. FetchComplete sets the next allowed
 * time from the task result. A successful fetch activates the values, runs the registered
 * callbacks and sets getFirst. The getters return the remote value only when the prefixed key is
 * among the known keys; otherwise they return the caller's default.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Threading.Tasks;
using Firebase;
using Firebase.Extensions;
using Firebase.RemoteConfig;

public static class ServerConfigs {
	
	private static Action onProcessed;
	private const string game = "sweetsins_";

	private static int minutesInterval = minutesIntervalOriginal;
	private static float lastTime;
	private static bool initialized;
	private const int minutesIntervalOriginal = 60;
	
	public static bool getFirst;
	
	public static void Initialize(){
		
		if ( !initialized ) {
			
			Dictionary<string, object> defaults = new Dictionary<string, object>();
			defaults.Add(game+"activec"		, false);
			defaults.Add(game+"fimoCount"	,    0 );

			defaults.Add(game+"twWebArtist1"	, "https://twitter.com/example_artist1");
			defaults.Add(game+"twWebArtist2"	, "https://twitter.com/example_artist2");
			defaults.Add(game+"sandpWeb"	, "http://www.partner.example/");
			defaults.Add(game+"audioWeb"	, "http://www.audio.example/");

			defaults.Add(game+"rateUrl"		, "https://play.google.com/store/apps/details?id=com.fendalor.sweetsins");
			defaults.Add(game+"fbNative"	, "fb://page/YOUR_FACEBOOK_PAGE_ID");
			defaults.Add(game+"fbWeb"		, "https://www.facebook.com/YOUR_FACEBOOK_PAGE_ID/");
			defaults.Add(game+"twNative"	, "twitter:///user?screen_name=FendaLor");
			
			
			defaults.Add(game+"hopUrl"			, "https://play.google.com/store/apps/details?id=com.fendalor.hop");
			defaults.Add(game+"symmetriaUrl"	, "https://play.google.com/store/apps/details?id=com.fendalor.symmetria");

			defaults.Add(game+"configMinutes"			, minutesIntervalOriginal);
			defaults.Add(game+"interstitial"			, 120f);
			FirebaseRemoteConfig.SetDefaults(defaults);
			
			// Read before initialized is set. GetInt does not check that flag, so a remote
			// interval that is already present replaces the 60-minute default.
			minutesInterval = GetInt("configMinutes", minutesIntervalOriginal);
			// Backdated by one full interval. With 60 minutes, lastTime is 3600 seconds ago, so
			// the elapsed time in TryConnect is not below the interval and the first call fetches.
			lastTime = Time.time-(minutesInterval*60f);
			
			initialized = true;
		}
		
	}

	public static bool GetBool(string _key, bool _default){
		
		foreach( string k in FirebaseRemoteConfig.Keys )
		{
			if ( k == game+_key ) {
				ConfigValue v = FirebaseRemoteConfig.GetValue(game+_key);
				return v.BooleanValue;
            }
			
		}
		
		return _default;
		
	}

	public static string GetString(string _key, string _default){
		
		foreach( string k in FirebaseRemoteConfig.Keys )
		{
			if ( k == game+_key ) {
				ConfigValue v = FirebaseRemoteConfig.GetValue(game+_key);
				return v.StringValue;
			}
			
		}
		
		return _default;
		
	}

	public static int GetInt(string _key, int _default){
		
		foreach( string k in FirebaseRemoteConfig.Keys )
		{
			if ( k == game+_key ) {
				ConfigValue v = FirebaseRemoteConfig.GetValue(game+_key);
				// LongValue is cast unchecked, so values outside the int range wrap.
				return (int)v.LongValue;
			}
			
		}
		
		return _default;
		
	}
	
	public static void RegisterCallback(Action _callback) {

		onProcessed += _callback;

		// A callback registered after a successful fetch runs once now, and again after each later
		// successful fetch.
		if ( getFirst ) {
			_callback();
		}
		
	}
	
	public static void TryConnect(){
		// Skip if it's not time
		if ( Time.time-lastTime < (minutesInterval*60f) )
			return;
		
		lastTime = Time.time;
		
		Task fetchTask = FirebaseRemoteConfig.FetchAsync(TimeSpan.FromMinutes(minutesInterval));
		fetchTask.ContinueWithOnMainThread(FetchComplete);
		
	}
	
	private static void FetchComplete(Task fetchTask) {
		if (fetchTask.IsCanceled) {
			Debug.Log("Fetch canceled.");
			
			// After a cancel or an error, lastTime is set half an interval back. With 60 minutes,
			// the next try comes after 30 minutes instead of 60.
			lastTime = Time.time-(minutesInterval*30f);
		} else if (fetchTask.IsFaulted) {
			Debug.Log("Fetch encountered an error.");
			
			lastTime = Time.time-(minutesInterval*30f);
		} else if (fetchTask.IsCompleted) {
			Debug.Log("Fetch completed successfully!");
			
			lastTime = Time.time;
		}
		
		
		
		// The status is read from Info whatever the task result. getFirst is set only after the
		// callbacks have run.
		var info = FirebaseRemoteConfig.Info;
		switch (info.LastFetchStatus) {
			case LastFetchStatus.Success:
				FirebaseRemoteConfig.ActivateFetched();
				
				if ( onProcessed != null )
					onProcessed();
				getFirst = true;

				Debug.Log("Remote data loaded and ready.");
				break;
			case LastFetchStatus.Failure:
				switch (info.LastFetchFailureReason) {
				case FetchFailureReason.Error:
					Debug.Log("Fetch failed for unknown reason");
					break;
				case FetchFailureReason.Throttled:
					Debug.Log("Fetch throttled until " + info.ThrottledEndTime);
					break;
				}
				break;
			case LastFetchStatus.Pending:
				Debug.Log("Latest Fetch call still pending.");
				break;
		}
	}
	
}
