/*
 * Each time the object is enabled, sets the particle start colour to a random entry from colors.
 */
using UnityEngine;

public class FireworkFX : MonoBehaviour {
	public Color[] colors;

	void OnEnable(){
		GetComponent<ParticleSystem>().startColor = colors[Random.Range(0,colors.Length)];
	}
}
