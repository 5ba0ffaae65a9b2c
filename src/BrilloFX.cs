using UnityEngine;

public class BrilloFX : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Spins at 10 degrees per second.
		transform.Rotate(0f,0f, 10f * Time.deltaTime);
	}
}
