/*
 * Obstacle block. It hits the player on contact unless the player is dashing or has wings. It
 * breaks into fragments when hazarded or struck by thunder. On the first frame it is below y 4, it
 * rolls the pet cloud chance once. On success it turns into a cloud: a sound, an effect and a
 * spawned puff replace it.
 */
using UnityEngine;

public class MegaBrick : Entity {
	private bool checkedPetCloud = false;

	#region implemented abstract members of Entity

	public override void OnEnablet ()
	{
		base.OnEnablet ();
		// Pooled bricks are reused, so without this reset a respawned brick would never roll the
		// cloud chance.
		checkedPetCloud = false;
	}

	public override void Hazarded ()
	{
		Die ();
	}

	public override void CheckCollision ()
	{
		if (doCarry) return;

		if (Control.instance.GetHitRect().Contains(ClosestPoint()) && !Control.instance.levelDash && !Control.instance.wings){
			Control.instance.HitMegaBrick();
		}
	}

	public override void GameUpdate (float _delta)
	{
		if (!checkedPetCloud)
		{
			CheckPetCloud();
		}
	}

	void CheckPetCloud()
	{
		if (!checkedPetCloud)
		{
			if (transform.position	.y < 4f)
			{
				if (Random.value < PetStats.GetCloudWallProb(-2))
				{
					TurnCloud(string.Empty);
				}
				checkedPetCloud = true;
			}
		}
	}

	#endregion

	public void TurnCloud(string _param)
	{
		Audio.instance.Play(Audio.Clips.PinataHit,1f, transform.position.x/Control.limit);
		MuerteEnemyFX.instance.Make(transform.position); 
		EntityPool.Spawn("puf",transform.position);
		EntityPool.Despawn(this);
	}

	public void ThunderStruck(){Die();}

	public void Die(){
		MorceauxFX.Make(transform.position); 
		EntityPool.Despawn(this);
	}
}
