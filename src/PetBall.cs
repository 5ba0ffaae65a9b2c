/*
 * Projectile a pet throws at a target entity. It slides from original toward the target as the
 * target falls from y 6 to y 4, and turns its container to face the target meanwhile. Once the
 * target is at or below y 4, it plays a hit sound once and waits a quarter second. Then it sends
 * the target a message named after its skill, with mes as the argument, and returns to the pool.
 * If the target goes inactive earlier, GameUpdate pops it with a death effect instead.
 */
using UnityEngine;

public class PetBall : Entity {
	public Entity target;
	public PetStats.PetSkills skill;
	public string mes;

	public Transform container;
	const float timeHitMax= 0.25f;
	bool hitsound = false;
	float timeHit = 0.5f;

	#region implemented abstract members of Entity

	public override void OnEnablet ()
	{
		container.localRotation = Quaternion.identity;
		base.OnEnablet ();
		// Starts the quarter-second wait that begins once the target arrives.
		timeHit = timeHitMax;
		Audio.instance.Play(Audio.Clips.Swipe ,1f, transform.position.x/Control.limit);
		hitsound = false;
	}

	#endregion

	public override void GameUpdate (float _delta)
	{
		if (!target.isActiveAndEnabled)
		{
			MuerteEnemyFX.instance.Make(transform.position); 
			EntityPool.Despawn(this);
		}
	}

	#region implemented abstract members of Entity

	public override Vector3 MoveUpdate (float _delta, Vector3 _base)
	{
		// Target at y 5 gives 0.5, at y 4 or below gives 1, and above y 6 gives 0.
		float progress = Mathf.InverseLerp(6f,4f,target.transform.position.y);

		if (progress >= 1f)
		{
			timeHit -= _delta;

			if (!hitsound)
			{
				hitsound = true;
				Audio.instance.Play(Audio.Clips.PinataHit,1f, transform.position.x/Control.limit);
			}
		}
		else
		{
			Vector3 toTarget = target.transform.position - transform.position;
			float angle = Mathf.Atan2(toTarget.y, toTarget.x) * Mathf.Rad2Deg;

			// atan2 measures from the x axis, so subtracting 90 turns the container's local up
			// toward the target.
			container.localRotation = Quaternion.Euler(0f, 0f, angle-90);
		}

		if (progress >= 1f && timeHit <= 0f)
		{

			string effect = string.Empty;

			// A skill with no case leaves effect empty.
			switch (skill)
			{
			case PetStats.PetSkills.TurnStars:
				effect = "TurnStar";
				break;
			case PetStats.PetSkills.Polymorph:
				effect = "Polymorph";
				break;
			case PetStats.PetSkills.Sweets:
				effect = "TurnSweet";
				break;
			case PetStats.PetSkills.Clouds:
				effect = "TurnCloud";
				break;
			case PetStats.PetSkills.TurnHearts:
				effect = "TurnHeart";
				break;
			case PetStats.PetSkills.TurnCookies:
				effect = "TurnCookie";
				break;
			case PetStats.PetSkills.Hallomorph:
				effect = "TurnHSweet";
				break;
			case PetStats.PetSkills.Dsimphony:
				effect = "PolymorphDsimphony";
				break;	
			}

			if(target.isActiveAndEnabled) {
				target.gameObject.SendMessage(effect, mes);
			}
			EntityPool.Despawn(this);
			Audio.instance.Play(Audio.Clips.EnemyHit, 1f, transform.position.x/Control.limit);
		}

		
		// With progress clamped to 0..1, the ball sits at original until the target drops below y
		// 6, and on the target from y 4 down.
		return Vector3.Lerp(original, target.transform.position, progress);;
	}

	#endregion
}
