/*
 * An empty popup section; all of its behaviour comes from the Section base class.
 */
using UnityEngine;

public class AskLoginPopup : Section {
	
}
