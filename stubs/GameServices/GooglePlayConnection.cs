// Stand-in for the Android Native plug-in's Google Play connection events. The game signs in
// through UnityEngine.Social instead, so these are never raised.
using System;

public static class GooglePlayConnection
{
	public static event Action ActionPlayerConnected;
	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;
}
