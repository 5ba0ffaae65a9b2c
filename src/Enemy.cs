/*
 * A pooled enemy that drifts sideways, bounces back inside a fixed horizontal band, animates its
 * sprite and hat, and can be turned into a pickup by pet effects once it falls below y = 4.
 * OnEnablet resets all per-spawn state, because instances are reused through EntityPool. After
 * that, MoveUpdate adds horizontal motion on top of the base movement, GameUpdate runs the
 * animation and the pet rolls, and CheckCollision decides whether the enemy dies or the player is
 * hit. Every way out (Die, Polymorph and the Turn methods) plays a sound and despawns, and reports
 * a KillEnemy mission event unless the player is dead or in level dash.
 */
using UnityEngine;

public class Enemy : Entity
{
	public enum EnemyType {Demon, Elemental, Succubus, Gargoyle}

	/// <summary>
	/// GameUpdate only picks frames 0, 1 and 2 (slot 3 is remapped to 1), so this needs at least
	/// three sprites.
	/// </summary>
	public Sprite[] frames;
	public GameObject hat;
	/// <summary>
	/// Indexed with the same frame index as frames on every update, so it needs at least three
	/// entries.
	/// </summary>
	public Vector3[] hatPositions;
	public GameObject soul;
	public EnemyType type = EnemyType.Demon;

	private const float originalSpeed = 3f;
	/// <summary>
	/// Half-width of the band: once the proposed x goes past ±3.1, MoveUpdate reverses direction.
	/// </summary>
	private const float limit = 3.1f;

	/// <summary>
	/// Reset on every enable, then forced to zero before 1000 metros or while the tutorial runs.
	/// </summary>
	private float horizontalSpeed = originalSpeed;
	/// <summary>
	/// Latches true once a pet roll succeeds, so the later checks in GameUpdate are skipped for the
	/// rest of this spawn.
	/// </summary>
	private bool transformed = false;

	private const float animTimeMax = 0.5f;
	private int lastFrame = 0;
	private float animTime;

	/// <summary>
	/// Each flag lets its pet roll happen at most once per spawn. It is set on the first frame
	/// below y = 4, whether the roll succeeds or fails.
	/// </summary>
	private bool checkedPetKill, checkedPetRandom, checkedPetSweet, checkedPetHeart, checkedPetCookie, checkedPetStar, checkedPetHSweet;

	public override void OnEnablet()
	{
		// The hat is only toggled when its state differs from NavidadEfectiva().
		if(Control.NavidadEfectiva() != hat.gameObject.activeSelf)
		{ hat.SetActive(Control.NavidadEfectiva()); }

		base.OnEnablet ();

		alreadyMagnetized = false;

		horizontalSpeed = originalSpeed;
		// A 50/50 pick. True moves toward +x in MoveUpdate and faces with a positive x scale.
		direction = Random.Range(0f, 1f) < 0.5f;

		transform.localScale = new Vector3(direction? 1f : -1f, transform.localScale.y, transform.localScale.z);

		// The clamp bounds the spread to [0, 0.8]; with a first argument of 0 spread is 0, so the
		// factor below is always 1 and speed stays at originalSpeed.
		float spread = Mathf.Clamp(0f, 0f, 0.8f);
		horizontalSpeed *= (1 + Random.Range(0f, spread) * (Random.Range(0f, 1f) > 0.5f? -1f : 1f));

		// Comes after the random factor, so it overrides it: early in the run the enemy gets no
		// horizontal motion.
		if(LevelSystem.instance.metros < 1000)
		{ horizontalSpeed = 0f; }

		// Starts the animation from frame 0 with lastFrame in step, so a reused instance doesn't
		// keep its last sprite.
		animTime = 0f;
		lastFrame = 0;
		GetComponent<SpriteRenderer>().sprite = frames[0];

		if(Tutorial.running)
		{ horizontalSpeed = 0f; }

		// All pet flags are cleared so a reused instance can roll each effect again.
		checkedPetSweet = false;
		checkedPetStar = false;
		checkedPetKill = false;
		checkedPetRandom = false;
		checkedPetHeart = false;
		checkedPetHSweet = false;
		checkedPetCookie = false;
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
	/// Order: death effect, an optional soul, mission event, sound, despawn, then the tutorial
	/// step. The pooled entity spawned under soul.name must be a Soul, because the result is cast
	/// with as and Pick is called on it at once, which sends it flying to the HUD. Hazarded passes
	/// false, so no soul appears.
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

		// The stereo pan is the enemy's x divided by Control.limit.
		Audio.instance.Play(Audio.Clips.EnemyHit, 1f, transform.position.x / Control.limit);

		EntityPool.Despawn(this);

		if(Tutorial.running)
		{
			StoreGeneral.instance.tutorial.Step3Enemy();
		}
	}

	/// <summary>
	/// Adds speed × delta × sign × globalMult to x. For example, 3 × 0.02 × 1 gives 0.06 per frame.
	/// If the result leaves the band, direction and facing flip, and r is moved back by twice the
	/// distance from the current x to the limit. At x = 3.05 moving right, push = 0.05, so r moves
	/// 0.1 to the left.
	/// </summary>
	public override Vector3 MoveUpdate (float _delta, Vector3 _base)
	{
		Vector3 r = base.MoveUpdate(_delta, _base);

		r += Vector3.right * horizontalSpeed * _delta * (direction? 1 : -1) * Control.globalMult;

		if(Mathf.Abs(r.x) > limit)
		{
			direction = !direction;
			transform.localScale = new Vector3(direction? 1f : -1f, transform.localScale.y, transform.localScale.z);
			float push = limit - Mathf.Abs(transform.position.x);
			r += Vector3.right * 2f * push * (direction? 1 : -1);
		}

		return r;
	}

	public override void GameUpdate (float _delta)
	{
		// In level dash, coming within 0.5 units of the player (squared distance 0.25) kills the
		// enemy with a soul drop.
		if(Control.instance.levelDash && Vector3.SqrMagnitude(transform.position - Control.instance.player.transform.position) < 0.25f)
		{
			Die(true);
		}

		animTime += _delta * Control.globalMult;
		if(animTime > animTimeMax)
		{ animTime = 0f; }
		
		// Splits the 0.5 s cycle into four 0.125 s slots. For example, animTime 0.3 gives
		// floor(2.4) = 2. An animTime of exactly 0.5 gives 4, and the modulo turns it into 0.
		int index = Mathf.FloorToInt(animTime * 4f / animTimeMax);
		index %= 4;

		// Slot 3 reuses frame 1, so the sequence plays 0, 1, 2, 1.
		if(index == 3)
		{ index = 1; }

		// The sprite is only reassigned when the frame changes.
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
	/// On success, the thunder effect plays and the enemy dies with a soul drop.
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
	/// Spawns whatever entity name Box.GetContentPolymorph() returns. It uses the piñata sound
	/// instead of EnemyHit and drops no soul.
	/// </summary>
	private void Polymorph	(string _param)
	{
		if(!Control.dead && !Control.instance.levelDash)
		{ MissionManagement.MEvent(Session.Events.KillEnemy, (int) type); }
		
		Audio.instance.Play(Audio.Clips.PinataHit, 1f, transform.position.x / Control.limit);
		MuerteEnemyFX.instance.Make(transform.position);
		

		EntityPool.Spawn ( Box.GetContentPolymorph() , transform.position);

		EntityPool.Despawn(this);
	}

	/// <summary>
	/// On success, the enemy is replaced by a "pastelin" entity.
	/// </summary>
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
		
		EntityPool.Spawn( "pastelin", gameObject.transform.position);
		EntityPool.Despawn(this);
	}


	/// <summary>
	/// On success, the enemy is replaced by a "corazoncito" entity.
	/// </summary>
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
	/// Unlike the other Turn methods, this also spawns a firework effect before the death effect.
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
	/// The roll picks the drop. Below 0.35 gives purple (35%), up to 0.65 gives red (30%), up to
	/// 0.95 gives bubbleSoul100 (30%), and the rest gives feather (5%). For example, a roll of 0.7
	/// gives bubbleSoul100.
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

	/// <summary>
	/// On success, the enemy is replaced by a "pastelinHalloween" entity.
	/// </summary>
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
	/// During super dash or wings, this returns a fixed 0.85 × 0.74 size instead of the base size.
	/// </summary>
	public override Vector2 GetSize ()
	{
		if(Control.instance.onSuperDash || Control.instance.wings)
		{ return new Vector2(.85f, .74f); }

		return base.GetSize ();
	}

	/// <summary>
	/// A hazard kills the enemy without dropping a soul.
	/// </summary>
	public override void Hazarded ()
	{
		Die(false);
	}

	/// <summary>
	/// Carried enemies skip collision. On overlap, super dash or wings kill the enemy. Otherwise
	/// the player is hit only if the enemy is above a point half a unit below the player.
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
