/*
 * Queues a three-part death burst at one position through the timed particle queue of its base
 * class.
 */
using UnityEngine;

public class MuerteEnemyFX : PermanentParticlesFX 
{
	public static MuerteEnemyFX instance;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// System 0 bursts 20 and system 2 bursts 25 after 0.05 s, while system 1 streams 10 particles
	/// per second for 0.6 s.
	/// </summary>
	public override void Make(Vector3 _position)
	{
		parts.Add(new ParticlePart
		          {
			burst = 20,
			time = 0.05f,
			particle = 0,
			position = _position,
			rate = 0f
		});
		
		parts.Add(new ParticlePart
		          {
			rate = 10f,
			time = 0.6f,
			particle = 1,
			position = _position,
			burst = 0
		});
		
		parts.Add(new ParticlePart
		          {
			burst = 25,
			time = 0.05f,
			particle = 2,
			position = _position,
			rate = 0f
		});
	}
}
