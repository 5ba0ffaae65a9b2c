/*
 * Shared burst effect: Make moves the one particle system to a point and emits 30 particles, and
 * Clean erases them.
 */
using UnityEngine;

public class MorceauxFX : MonoBehaviour 
{
	public static MorceauxFX instance;

	public ParticleSystem particles;

	void Start () {
		instance = this;
	}

	public static void Make(Vector3 _location)
	{
		instance.transform.position = _location;
		instance.particles.Emit(30);
	}

	public static void Clean()
	{
		instance.particles.Clear();
	}
}
