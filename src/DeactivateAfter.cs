/*
 * Hides its GameObject once the attached particle system has no living particles left.
 */
using UnityEngine;

public class DeactivateAfter : MonoBehaviour {
	
	void Update () {
		if(!GetComponent<ParticleSystem>().IsAlive()) {
			gameObject.SetActive(false);
		}
	}
}
