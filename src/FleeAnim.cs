/*
 * Plays the "luci_flee" animation and spawns a cinematic portal parented to the "portal" child. It
 * drives the static merge value during a 10-second window.
 */
using UnityEngine;

public class FleeAnim : MonoBehaviour {

	public static FleeAnim instance = null;
	private float t;

	public static float merge = 0f;

	public GameObject portal;
	private Entity spawnedPortal;

	void Awake () {
		instance = this;
	}

	public void Flee(){
		GetComponent<Animator> ().Play ("luci_flee", 0, 0f);
		// Starts the 10-second window that Update uses to set merge.
		t = 10f;

		Entity _portal = EntityPool.Spawn (portal.name, transform.Find("portal").transform.position, transform.Find("portal").transform.rotation);
		(_portal as Portal).cinematic = true;
		_portal.transform.parent = transform.Find ("portal");
		_portal.transform.localScale = Vector3.one;
		spawnedPortal = _portal;
	}

	public void SpawnPortal()
	{
	}

	void Update () {
		if (t > 0f) {
			t -= Time.deltaTime;
			// merge is 0.5 for the first 1.5 s, then 1 until the window ends. It returns to 0
			// afterwards.
			merge = 0.5f;
			if (t < 8.5f) {
				merge = 1f;
			}

			// The window ends early once spawnedPortal tests false.
			if (!spawnedPortal) {
				t = 0f;
			}
		} else {
			merge = 0f;
		}
	}
}
