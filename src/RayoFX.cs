/*
 * Lightning strike effect. MakeThunder queues six parts on the base class's timed particle queue,
 * all at one position and rotation, and they play out over 0.2 s.
 */
using UnityEngine;

public class RayoFX : PermanentParticlesFX
{
	public static RayoFX instance;

	void Awake()
	{
		instance = this;
	}
	
	public void MakeThunder(Vector3 _position, Quaternion _rotation, float _size)
	{
		// Parts with time 0 fire on the next Advance, since any positive frame time drops them to
		// zero or below.
		parts.Add(new ParticlePart
		          {
			burst = 2,
			time = 0f,
			particle = 0,
			position = _position,
			setRotation = true,
			rotation = _rotation,
			setSize = true,
			startSize = _size
		});
		
		// A second single bolt particle follows after 0.2 s. Only the system 0 parts take the
		// size, which Thunder passes as a quarter of the bolt length.
		parts.Add(new ParticlePart
		          {
			burst = 1,
			time = 0.2f,
			particle = 0,
			position = _position,
			setRotation = true,
			rotation = _rotation,
			setSize = true,
			startSize = _size
		});
		
		parts.Add(new ParticlePart
		          {
			burst = 20,
			time = 0f,
			particle = 1,
			position = _position,
			setRotation = true,
			rotation = _rotation
		});
		
		// Systems 2 to 4 stream for 0.2 s at 25, 100 and 100 particles per second instead of
		// bursting.
		parts.Add(new ParticlePart
		          {
			rate = 25f,
			time = 0.2f,
			particle = 2,
			position = _position,
			setRotation = true,
			rotation = _rotation
		});

		parts.Add(new ParticlePart
		          {
			rate = 100f,
			time = 0.2f,
			particle = 3,
			position = _position,
			setRotation = true,
			rotation = _rotation
		});

		parts.Add(new ParticlePart
		          {
			rate = 100f,
			time = 0.2f,
			particle = 4,
			position = _position,
			setRotation = true,
			rotation = _rotation
		});
	}
}
