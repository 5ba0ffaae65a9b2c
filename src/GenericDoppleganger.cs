/*
 * Keeps this object as a wraparound copy of other, placed 2 × Control.limit away on the opposite
 * side, and swaps the two once other passes a limit.
 */
using UnityEngine;

public class GenericDoppleganger : MonoBehaviour {

	public GameObject other;
	// Update is called once per frame
	void LateUpdate () {
		if (other != null) {
			Vector3 pos = other.transform.position;
			// Example: with limit 5 and other at x = -4, this object sits at x = 6.
			transform.position = pos + Vector3.right * Control.limit * 2 * (pos.x < 0 ? 1 : -1);

			if(pos.x > Control.limit || pos.x < Control.limit * -1) {
				other.transform.position = transform.position;
				transform.position = pos;
			}
		} else {
			gameObject.SetActive(false);
		}
	}
}
