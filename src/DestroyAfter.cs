/*
 * A pooled particle effect: it stops its particles when created, plays them when enabled, and
 * returns itself to the entity pool once no particle remains alive.
 */
using UnityEngine;

public class DestroyAfter : Entity {

	ParticleSystem parts;

	#region implemented abstract members of Entity

	public override void OnCreatet ()
	{
		if (parts == null) parts = GetComponent<ParticleSystem>();
		parts.Stop();
	}

	public override void OnEnablet ()
	{
		parts.Play();
	}
	
	#endregion


	#region implemented abstract members of Entity
	public override void GameUpdate (float _delta)
	{
		// Stop and Clear reset the system, so the next Play from OnEnablet starts empty.
		if(!parts.IsAlive()) {
			parts.Stop();
			parts.Clear();
			EntityPool.Despawn(this);
		}
	}
	#endregion

	
}
