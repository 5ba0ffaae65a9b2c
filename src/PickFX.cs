/*
 * Holds one shared particle burst: Make moves it to a position and emits five particles, and Clean
 * clears them.
 */
using UnityEngine;

public class PickFX : MonoBehaviour {

	public static PickFX instance;

	public ParticleSystem particles;

	void Start () {
		// Make and Clean only work once this has run.
		instance = this;
	}

	public static void Make (Vector3 _location) {
		instance.transform.position = _location;
		instance.particles.Emit (5);
	}

	public static void Clean () {
		instance.particles.Clear ();
	}
}
