using UnityEngine;

/// <summary>
/// One scheduled emission of a PermanentParticlesFX: a burst after a delay, or a stream that lasts
/// as long as the delay. A class, so Advance's countdown persists from frame to frame.
/// </summary>
public class ParticlePart
{
	public int burst;				// PARTICLES EMITTED ONCE WHEN TIME REACHES 0
	public float time;				// BURST DELAY, ALSO HOW LONG A STREAM LASTS
	public float time2;				// STREAM ACCUMULATOR
	public int particle;			// INDEX INTO SYSTEMS
	public Vector3 position;
	public bool setRotation;
	public Quaternion rotation;
	public bool setSize;
	public float startSize;
	public float rate;				// STREAM PARTICLES PER SECOND
}
