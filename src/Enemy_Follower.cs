/*
 * A pooled enemy that steers its x toward the player's x with a smoothed horizontal force, instead
 * of bouncing inside a band. It shares its animation, pet-roll, death and collision logic with the
 * bouncing enemy type. OnEnablet clears the force and the pet flags. After that, MoveUpdate
 * applies last frame's force and eases it toward a target, GameUpdate animates and rolls the pet
 * effects, and CheckCollision resolves contact. Each exit path reports a KillEnemy event unless
 * the player is dead or in level dash, plays a sound and despawns.
 */
using UnityEngine;

public class Enemy_Follower : Entity
{
	public GameObject soul;
	/// <summary>
	/// Only frames 0 to 2 are used, with slot 3 remapped to 1. hatPositions is indexed the same
	/// way.
	/// </summary>
	public Sprite[] frames;
	public GameObject hat;
	public Vector3[] hatPositions;
	public Enemy.EnemyType type = Enemy.EnemyType.Succubus;

	/// <summary>
	/// Gain on the x gap: the force eases toward gap × 3.
	/// </summary>
	private float horizontalSpeed = 3f;
	/// <summary>
	/// Signed horizontal velocity in units per second. Reset on enable so a reused instance starts
	/// at rest.
	/// </summary>
	private float force = 0f;

	private bool transformed = false;

	private const float animTimeMax = 0.5f;
	private int lastFrame = 0;
	private float animTime;
	/// <summary>
	/// Dead zone: within 0.5 units of the player's x, the force eases toward zero.
	/// </summary>
	private float range = .5f;

	private bool checkedPetKill, checkedPetRandom, checkedPetSweet, checkedPetCookie, checkedPetHeart, checkedPetStar, checkedPetHSweet;


	public override void OnEnablet()
	{
		if(Control.NavidadEfectiva() != hat.gameObject.activeSelf)
		{ hat.SetActive(Control.NavidadEfectiva()); }
		
		base.OnEnablet ();

		alreadyMagnetized = false;
		force = 0f;

		// Facing is mirrored here: the x scale is 1 when direction is false.
		transform.localScale = new Vector3(!direction? 1f : -1f, transform.localScale.y, transform.localScale.z);
		
		checkedPetSweet = false;
		checkedPetStar = false;
		checkedPetKill = false;
		checkedPetCookie = false;
		checkedPetHeart = false;
		checkedPetRandom = false;
		checkedPetHSweet = false;
		transformed = false;
		
	}
	
	/// <summary>
	/// While the tutorial runs, losing this enemy advances the tutorial; otherwise nothing happens.
	/// </summary>
	public override void OnLost ()
	{
		if(Tutorial.running)
		{
			StoreGeneral.instance.tutorial.Step1EnemyVoid();
		}
		else 
		{
		}
		
		
	}
	
	public void ThunderStruck()
	{
		Die();
	}
	
	/// <summary>
	/// The pooled entity named by soul.name must be a Soul, because it is cast with as and picked
	/// at once. Hazarded passes false to skip the drop. The tutorial is notified after the despawn.
	/// </summary>
	public void Die(bool drop = true)
	{
		MuerteEnemyFX.instance.Make(transform.position);
		
		if(drop)
		{
			Entity p = EntityPool.Spawn(soul.name, transform.position);
			(p as Soul).Pick();
		}

		if(!Control.dead && !Control.instance.levelDash)
		{ MissionManagement.MEvent(Session.Events.KillEnemy, (int) type); }
		
		Audio.instance.Play(Audio.Clips.EnemyHit, 1f, transform.position.x / Control.limit);
		
		EntityPool.Despawn(this);
		
		if(Tutorial.running)
		{
			StoreGeneral.instance.tutorial.Step3Enemy();
		}
	}

	public override Vector3 MoveUpdate(float _delta, Vector3 _base)
	{
		Vector3 r = base.MoveUpdate(_delta, _base);

		// In the tutorial there is no steering, only the base movement.
		if(Tutorial.running)
		{ return r; }

		// Flips facing when the sign of the x scale disagrees with the force. A zero force keeps
		// the current facing. This also sets y and z scale to 1.
		if(	(transform.localScale.x < 0 && force > 0) || (transform.localScale.x > 0 && force < 0)	)
		{ transform.localScale = new Vector3(force > 0? 1f : -1f, 1f, 1f);}

		// Uses the force from before this frame's update, so the new value moves the enemy on the
		// next frame.
		Vector3 target = r + new Vector3(force, 0, 0) * _delta;

		if(!Control.dead) 
		{
			if(Mathf.Abs(Control.instance.player.transform.position.x - transform.position.x) > range)
			{
				
				// Mathf.Lerp clamps t = delta × 2. For example, a gap of 2 with force 0 and delta
				// 0.02 gives a target of 6 and t = 0.04, so force becomes 0.24. A delta of 0.5 or
				// more jumps straight to the target.
				force = Mathf.Lerp( force, (Control.instance.player.transform.position.x - transform.position.x) * horizontalSpeed, _delta*2);
			}
			else
			{ force = Mathf.Lerp(force, 0, _delta*2); }
		}
		else
		{ force = Mathf.Lerp(force, 0, _delta*2); }

		
		
		return target;
	}
	
	public override void GameUpdate (float _delta)
	{
		// In level dash, coming within 0.5 units of the player kills the enemy with a drop.
		if(Control.instance.levelDash && Vector3.SqrMagnitude(transform.position - Control.instance.player.transform.position) < 0.25f)
		{
			Die(true);
		}

		animTime += _delta * Control.globalMult;
		if(animTime > animTimeMax)
		{ animTime = 0f; }
		
		// Four 0.125 s slots per 0.5 s cycle. The modulo maps an animTime of exactly 0.5 to slot
		// 0.
		int index = Mathf.FloorToInt(animTime * 4f / animTimeMax);
		index %= 4;
		
		if(index == 3)
		{ index = 1; }
		
		if(index != lastFrame)
		{
			lastFrame = index;	
			GetComponent<SpriteRenderer>().sprite = frames[index];
		}
		
		hat.transform.localPosition = hatPositions[index];
		
		//check for pet 
		if(!Control.instance.levelDash)
		{
			if(!transformed)
			{ transformed = CheckPetRandom(); }
			
			if(!transformed)
			{ transformed = CheckPetSweet(); }
			
			if(!transformed)
			{ transformed = CheckPetCookie(); }
			
			if(!transformed)
			{ transformed = CheckPetHeart(); }
			
			if(!transformed)
			{ transformed = CheckPetStar(); }
			
			if(!transformed)
			{ transformed = CheckPetKill(); }
			
			if(!transformed)
			{ transformed = CheckPetHSweet(); }
		}
	}

	/// <summary>
	/// Rolls once per spawn. On success, it plays the thunder effect and dies with a soul drop.
	/// </summary>
	private bool CheckPetKill()
	{
		
		if(!checkedPetKill)
		{
			if(transform.position.y < 4f)
			{
				checkedPetKill = true;
				
				if(Random.value < PetStats.GetKillEnemyProb(-2))
				{
					Thunder.instance.DoPet(gameObject, null);
					ThunderStruck();
					return true;
				}
			}
		}
		
		return false;
	}
	
	private bool CheckPetRandom()
	{
		if(!checkedPetRandom)
		{
			if(transform.position.y < 4f)
			{
				checkedPetRandom = true;
				
				if(Random.value < PetStats.GetRandomEnemyProb(-2))
				{
					Polymorph(string.Empty);
					return true;
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Spawns the entity named by Box.GetContentPolymorph() with no soul drop.
	/// </summary>
	private void Polymorph	(string _param)
	{
		if(!Control.dead && !Control.instance.levelDash)
		{ MissionManagement.MEvent(Session.Events.KillEnemy, (int) type); }
		
		Audio.instance.Play(Audio.Clips.PinataHit, 1f, transform.position.x / Control.limit);
		MuerteEnemyFX.instance.Make(transform.position);
		
		EntityPool.Spawn( Box.GetContentPolymorph() , transform.position);

		EntityPool.Despawn(this);
	}
	
	private bool CheckPetSweet()
	{
		if(!checkedPetSweet)
		{
			if(transform.position.y < 4f)
			{
				checkedPetSweet = true;
				
				if(Random.value < PetStats.GetSweetEnemyProb(-2))
				{
					TurnSweet(string.Empty);
					return true;
				}
			}
		}
		
		return false;
	}

	private void TurnSweet(string _param)
	{
		if(!Control.dead && !Control.instance.levelDash)
		{ MissionManagement.MEvent(Session.Events.KillEnemy, (int) type); }
		
		Audio.instance.Play(Audio.Clips.PinataHit, 1f, transform.position.x / Control.limit);
		MuerteEnemyFX.instance.Make(transform.position);
		
		EntityPool.Spawn( "pastelin", transform.position);
		EntityPool.Despawn(this);
	}

	private bool CheckPetCookie()
	{
		if(!checkedPetCookie)
		{
			if(transform.position.y < 4f)
			{
				checkedPetCookie = true;
				
				if(Random.value < PetStats.GetCookieProb(-2))
				{
					TurnCookie(string.Empty);
					return true;
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Adds a firework effect before the death effect and the "pastelin_cookies" spawn.
	/// </summary>
	private void TurnCookie(string _param)
	{
		if(!Control.dead && !Control.instance.levelDash)
		{ MissionManagement.MEvent(Session.Events.KillEnemy, (int) type); }
		
		Audio.instance.Play(Audio.Clips.PinataHit, 1f, transform.position.x / Control.limit);
		EntityPool.Spawn("efectoFirework", transform.position);
		MuerteEnemyFX.instance.Make(transform.position);
		EntityPool.Spawn( "pastelin_cookies", transform.position);
		EntityPool.Despawn(this);
	}

	private bool CheckPetHeart()
	{
		if(!checkedPetHeart)
		{
			if(transform.position.y < 4f)
			{
				checkedPetHeart = true;
				
				if(Random.value < PetStats.GetHeartProb(-2))
				{
					TurnHeart(string.Empty);
					return true;
				}
			}
		}
		
		return false;
	}

	private void TurnHeart(string _param)
	{
		if(!Control.dead && !Control.instance.levelDash)
		{ MissionManagement.MEvent(Session.Events.KillEnemy, (int) type); }
		
		Audio.instance.Play(Audio.Clips.PinataHit, 1f, transform.position.x / Control.limit);
		MuerteEnemyFX.instance.Make(transform.position);
		
		EntityPool.Spawn( "corazoncito", transform.position);
		EntityPool.Despawn(this);
	}

	private bool CheckPetStar()
	{
		if(!checkedPetStar)
		{
			if(transform.position.y < 4f)
			{
				checkedPetStar = true;
				
				float prob = Random.value;
				if(prob < PetStats.GetStarEnemyProb(-2))
				{
					TurnStar();
					return true;
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// The same split as the other enemy: 35% purple, 30% red, 30% bubbleSoul100 and 5% feather.
	/// </summary>
	private void TurnStar()
	{
		if(!Control.dead && !Control.instance.levelDash)
		{ MissionManagement.MEvent(Session.Events.KillEnemy, (int) type); }
		
		Audio.instance.Play(Audio.Clips.PinataHit, 1f, transform.position.x / Control.limit);
		MuerteEnemyFX.instance.Make(transform.position);
		
		string chosen = "bubbleSoulPurple";
		
		float prob = Random.value;
		if(prob < 0.35f) 
		{ chosen = "bubbleSoulPurple"; }
		else if(prob >= 0.35f && prob < 0.65f) 
		{ chosen = "bubbleSoulRed"; }
		else if(prob >= 0.65f && prob < 0.95f)
		{ chosen = "bubbleSoul100"; }
		else 
		{ chosen = "feather"; }
		
		EntityPool.Spawn (chosen, gameObject.transform.position);
		EntityPool.Despawn (this);
	}

	private bool CheckPetHSweet()
	{
		if(!checkedPetHSweet)
		{
			if(transform.position.y < 4f)
			{
				checkedPetHSweet = true;
				
				if(Random.value < PetStats.GetHalloweenSweetEnemyProb(-2))
				{
					TurnHSweet(string.Empty);
					return true;
				}
			}
		}
		
		return false;
	}
	
	private void TurnHSweet(string _param)
	{
		if(!Control.dead && !Control.instance.levelDash)
		{ MissionManagement.MEvent(Session.Events.KillEnemy, (int) type); }
		
		Audio.instance.Play(Audio.Clips.PinataHit, 1f, transform.position.x / Control.limit);
		MuerteEnemyFX.instance.Make(transform.position);
		
		EntityPool.Spawn( "pastelinHalloween", transform.position);
		EntityPool.Despawn(this);
	}

	/// <summary>
	/// During super dash or wings, this returns a fixed 0.8 × 0.7 size.
	/// </summary>
	public override Vector2 GetSize ()
	{
		if(Control.instance.onSuperDash || Control.instance.wings)
		{ return new Vector2(.8f, .7f); }

		return base.GetSize ();
	}

	public override void Hazarded ()
	{
		Die(false);
	}

	/// <summary>
	/// Carried enemies skip collision. In super dash or wings, overlap kills the enemy. Otherwise
	/// the player is hit only if the enemy is higher than half a unit below the player.
	/// </summary>
	public override void CheckCollision ()
	{
		if(doCarry) { return; }

		if(Control.instance.GetHitRect().Contains( ClosestPoint()) )
		{
			if(Control.instance.onSuperDash || Control.instance.wings)
			{ Die(); }
			else if(transform.position.y > Control.instance.player.transform.position.y - .5f)
			{ Control.instance.HitEnemy(); }
		}
	}

}
