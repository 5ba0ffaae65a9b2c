/*
 * Plays timed particle parts that subclasses queue. Each frame Update passes the frame time to
 * Advance, which counts every part down, emits its burst when the time runs out and streams single
 * particles while it lasts. A part's particle field indexes the systems array, so subclasses must
 * match the order of that array.
 */
using UnityEngine;
using System.Collections.Generic;

public class PermanentParticlesFX : MonoBehaviour 
{
	public ParticleSystem[] systems;
	protected List<ParticlePart> parts;

	public virtual void Start()
	{
		parts = new List<ParticlePart>();
	}

	public virtual void Update()
	{
		Advance(Time.deltaTime);
	}

	public virtual void Make(Vector3 _position)
	{
	}

	public virtual void Clear()
	{
		parts.Clear();
		
		for (int i = 0; i < systems.Length; i++)
		{
			systems[i].Clear();
		}
	}

	public void Advance(float _deltaTime)
	{
		// Walks backwards so RemoveAt does not skip the next part.
		for (int i = parts.Count - 1; i >= 0; i--)
		{
			ParticlePart pp = parts[i];
			pp.time -= _deltaTime;
			
			//do burst
			if (pp.time <= 0f)
			{
				if (pp.burst > 0)
				{
					systems[pp.particle].transform.position = pp.position;
					if (pp.setRotation) systems[pp.particle].transform.rotation = pp.rotation;
					if (pp.setSize) systems[pp.particle].startSize = pp.startSize;
					systems[pp.particle].Emit(pp.burst);
				}
				
				parts.RemoveAt(i);
			}
			
			//do continous
			if (pp.time > 0f && pp.rate > 0f)
			{
				pp.time2 -= _deltaTime;
				
				// Catches up on long frames: at rate 100 the interval is 0.01 s, so a 0.033 s
				// frame emits three or four particles.
				while (pp.time2 <= 0f)
				{
					pp.time2 += (1f/pp.rate);
					systems[pp.particle].transform.position = pp.position;

					if (pp.setRotation) systems[pp.particle].transform.rotation = pp.rotation;
					if (pp.setSize) systems[pp.particle].startSize = pp.startSize;

					systems[pp.particle].Emit(1);

				}
			}
		}
	}
}
