/*
 * Obstacle block that also drifts sideways, reversing at the play limits. Its speed and starting
 * direction are randomised on every enable. Player contact, hazard and thunder handling and the
 * one-time cloud roll work as in the plain block.
 */
using UnityEngine;

public class MegaBrickSpring : Entity {
	private const float horizontalSpeed = 1.5f;

	private float m_horizontalSpeed = horizontalSpeed;
	private bool checkedPetCloud = false;

	#region implemented abstract members of Entity

	public override void OnEnablet ()
	{
		base.OnEnablet ();

		// Gives 0.75 to 1.5 units per second before the global multiplier.
		m_horizontalSpeed = Random.Range(0.5f,1f) * horizontalSpeed;

		// Picks true or false with even odds; true moves right.
		direction = Random.Range(0f,1f) < 0.5f;

		checkedPetCloud = false;

	}

	public override Vector3 MoveUpdate (float _delta, Vector3 _base)
	{
		Vector3 pos =  base.MoveUpdate (_delta, _base);
		pos += Vector3.right * m_horizontalSpeed * _delta * (direction ? 1f : -1f) * Control.globalMult;

		// The flip happens after the move, so the returned position may lie just past a limit for
		// that frame.
		if (pos.x <= Control.limit * -1f || pos.x >= Control.limit)
		{
			direction = !direction;
		}

		return pos;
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
				// Set whether or not the roll succeeds, so each spawn rolls only once, on its
				// first frame below y 4.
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
