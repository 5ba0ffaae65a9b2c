/*
 * Keeps a single instance alive across scene loads. Later copies destroy themselves, and the first
 * one turns off fullscreen once.
 */
using UnityEngine;
public class GeneralStart : MonoBehaviour {

	public static GeneralStart instance;

	private void Awake () {
		if (instance != null) {
			Destroy (gameObject);
		} else {
			instance = this;
			DontDestroyOnLoad (gameObject);
			DoAwake ();
		}
	}

	private void DoAwake () {
		Screen.fullScreen = false;
	}

}
