// Stand-in for the Supersonic (ironSource) SDK's event object: the ad events, raised one frame
// after the agent call that causes them, from this object kept across scene loads.
using System;
using System.Collections;
using UnityEngine;

public class SupersonicEvents : MonoBehaviour
{
	public static event Action<SupersonicPlacement> onRewardedVideoAdRewardedEvent;
	public static event Action onRewardedVideoAdClosedEvent;
	public static event Action onInterstitialInitSuccessEvent;
	public static event Action<SupersonicError> onInterstitialInitFailedEvent;
	public static event Action onInterstitialReadyEvent;
	public static event Action<SupersonicError> onInterstitialLoadFailedEvent;
	public static event Action onInterstitialCloseEvent;

	static SupersonicEvents host;

	internal static void Later(Action raise)
	{
		if (host == null)
		{
			GameObject go = new GameObject("SupersonicEvents");
			UnityEngine.Object.DontDestroyOnLoad(go);
			host = go.AddComponent<SupersonicEvents>();
		}
		host.StartCoroutine(NextFrame(raise));
	}

	static IEnumerator NextFrame(Action raise)
	{
		yield return null;
		raise();
	}

	internal static void RaiseRewarded(SupersonicPlacement placement) { if (onRewardedVideoAdRewardedEvent != null) onRewardedVideoAdRewardedEvent(placement); }
	internal static void RaiseClosed() { if (onRewardedVideoAdClosedEvent != null) onRewardedVideoAdClosedEvent(); }
	internal static void RaiseInterstitialInitSuccess() { if (onInterstitialInitSuccessEvent != null) onInterstitialInitSuccessEvent(); }
	internal static void RaiseInterstitialReady() { if (onInterstitialReadyEvent != null) onInterstitialReadyEvent(); }
	internal static void RaiseInterstitialLoadFailed(SupersonicError error) { if (onInterstitialLoadFailedEvent != null) onInterstitialLoadFailedEvent(error); }
	internal static void RaiseInterstitialClose() { if (onInterstitialCloseEvent != null) onInterstitialCloseEvent(); }
}
