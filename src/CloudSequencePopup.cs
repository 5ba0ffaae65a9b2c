/*
 * Declares only static flags and a dismiss callback, shared by every instance of this section, and
 * defines no methods.
 */
using UnityEngine;
using SimpleJSON;
using System;

public class CloudSequencePopup : Section {
	private static bool registered = false;
	private static bool onResults = false;

	static bool popupActive = false;

	private static Action onDismiss;
	private static bool preSheep;
	private static bool preCloud;

}
