/*
 * Runs a pooled enemy that fires one or two FireBall entities across the screen as it descends,
 * animates with a four-step sprite and hat cycle, and can be turned into pickups by pet effects.
 * OnEnablet resets per-life state and picks the shot count and firing height. GameUpdate fires,
 * animates and runs the one-shot pet checks in a fixed order. Every fireball spawned is recorded
 * in shots, so thunder and each pet transformation also reach the fireballs. Contact with the
 * player hurts the player or kills the enemy depending on dash or wings.
 */
using UnityEngine;
using System.Collections.Generic;

public class Enemy_HShot : Entity {

	public GameObject soul, ball;
	public Enemy.EnemyType type = Enemy.EnemyType.Elemental;

	public float ratio = 0.25f, originalRatio = 0.15f;
	float time = 0f;

	/// <summary>
	/// Fireballs fired this life, in firing order; ThunderStruck and every pet check walk this
	/// list, so it is emptied on each enable.
	/// </summary>
	List<FireBall> shots;
	/// <summary>
	/// shotnums counts fireballs fired this life and is compared against maxShot to stop firing.
	/// </summary>
	int maxShot = 1, shotnums = 0;

	/// <summary>
	/// The y below which all remaining shots are fired; the first shot can come up to 9 units
	/// earlier.
	/// </summary>
	float fireHeight;

	bool transformed = false;

	public Sprite[] frames;

	public GameObject hat;
	public Vector3[] hatPositions;

	const float animTimeMax = 0.5f;
	int lastFrame = 0;
	float animTime = 0f;

	public override void OnEnablet () {
        if (Control.NavidadEfectiva() != hat.gameObject.activeSelf)
        {
            hat.SetActive(Control.NavidadEfectiva());
        }
		base.OnEnablet ();
		// The list is allocated once with room for 8 and only cleared on later enables, so reuse
		// allocates nothing new.
		if (shots == null) {
			shots = new List<FireBall> (8);
		} else {
			shots.Clear ();
		}
		alreadyMagnetized = false;
		shotnums = 0;

		// Past 10000 metros two shots are allowed, and the firing height is drawn from 0 to 3
		// instead of 0 to 6.
		maxShot = LevelSystem.instance.metros > 10000f ? 2 : 1;
		fireHeight = Random.Range (0, maxShot > 1 ? 3f : 6f);

		ratio = originalRatio;
		// Faces +x when left of centre and -x otherwise; the scale x is forced to exactly 1 or -1.
		direction = transform.position.x < 0f;
        this.transform.localScale = new Vector3(direction ? 1f : -1f, transform.localScale.y, transform.localScale.z);
		time = ratio * 0.3f;

		float range = Mathf.Clamp01 (0f) * 0.5f;
		ratio *= (1f) + Random.Range (-1f * range, range);

        checkedPetSweet = false;
        checkedPetCookie = false;
        checkedPetStar = false;
        checkedPetKill = false;
        checkedPetRandom = false;
		checkedPetHeart = false;
		checkedPetHSweet = false;
		transformed = false;
	}

	public override void OnLost () {
		if (Tutorial.running) {
			StoreGeneral.instance.tutorial.Step1EnemyVoid ();
		}
	}

	/// <summary>
	/// Draws a thunder chain from the enemy through each shot in firing order, each bolt sized by a
	/// quarter of the gap to the previous point. It then messages every shot and dies with a soul
	/// drop. DontRequireReceiver keeps a target without a ThunderStruck method from raising an
	/// error.
	/// </summary>
	public void ThunderStruck () {
		Vector3 last = transform.position;
		for (int s = 0; s < shots.Count; s++) {
			FireBall shot = shots [s];
			RayoFX.instance.MakeThunder (shot.transform.position, Quaternion.LookRotation (shot.transform.position - last),
				Vector3.Distance(shot.transform.position, last) / 4f);
			last = shot.transform.position;
			shot.SendMessage ("ThunderStruck", true, SendMessageOptions.DontRequireReceiver);
		}
		Die ();
	}

	public void Die (bool drop = true) {
		MuerteEnemyFX.instance.Make (transform.position);

		if (drop) {
			Entity e = EntityPool.Spawn (soul.gameObject.name, transform.position);
			(e as Soul).Pick ();
		}
        if (!Control.dead  && !Control.instance.levelDash)
        {
            MissionManagement.MEvent(Session.Events.KillEnemy, (int)type);
        }

		Audio.instance.Play (Audio.Clips.EnemyHit, 1f, transform.position.x / Control.limit);

		EntityPool.Despawn (this);
		if (Tutorial.running) {
			StoreGeneral.instance.tutorial.Step3Enemy ();
		}
	}

	public override void GameUpdate (float _delta) {
		if (!Control.dead) {
			// The first branch fires any shot still allowed once y is below fireHeight. The second
			// fires only the first shot, once y drops below fireHeight + 9. For example, with
			// fireHeight 2 and maxShot 2, shot one fires at y < 11 and shot two at y < 2. Nothing
			// fires after the player dies.
			if (transform.position.y < fireHeight && shotnums < maxShot) {
				shotnums++;
				Entity e = EntityPool.Spawn (ball.gameObject.name, transform.position);
				(e as FireBall).direction = !direction;
				shots.Add (e as FireBall);
				Audio.instance.Play (Audio.Clips.Fireball);
			} else if (transform.position.y < fireHeight + 9f && shotnums == 0) {
				shotnums++;
				Entity e = EntityPool.Spawn (ball.gameObject.name, transform.position);
				(e as FireBall).direction = !direction;
				shots.Add (e as FireBall);
				Audio.instance.Play (Audio.Clips.Fireball);
			}
		}

        // During levelDash the enemy dies, with a soul drop, within 0.5 units of the player.
        if (Control.instance.levelDash && Vector3.SqrMagnitude(transform.position - Control.instance.player.transform.position) < 0.25f)
        {
            Die();
        }

		animTime += _delta * Control.globalMult;
		if (animTime > animTimeMax) {
			animTime = 0f;
		}
		// The step is floor(animTime * 8) mod 4, with step 3 mapped back to 1, so frames run
		// 0,1,2,1 over each 0.5 cycle.
		int nframe = Mathf.FloorToInt ((animTime * 4f) / animTimeMax);
		nframe %= 4;
		if (nframe == 3) {
			nframe = 1;
		}
		if (nframe != lastFrame) {
			lastFrame = nframe;

			GetComponent<SpriteRenderer> ().sprite = frames [lastFrame];
		}
		hat.transform.localPosition = hatPositions [lastFrame];

		// Skipped entirely during levelDash; the checks run in this order, and the first success
		// stops the rest.
		if (!(Control.instance.levelDash)) {
		
		if (!transformed)
			transformed = CheckPetRandom ();

			if (!transformed)
	        transformed = CheckPetSweet ();

		if (!transformed)
			transformed = CheckPetCookie ();

		if (!transformed)
			transformed = CheckPetHeart ();

		if (!transformed)
			transformed = CheckPetStar ();

		if (!transformed)
			transformed = CheckPetKill ();

		if (!transformed)
			transformed = CheckPetHSweet ();
		}
	}

	/// <summary>
	/// Each flag is set on the first check below y = 4, success or not, so each transformation
	/// rolls at most once per life.
	/// </summary>
	bool checkedPetRandom = false;
    bool checkedPetSweet = false;
	bool checkedPetHeart = false;
	bool checkedPetCookie = false;
    bool checkedPetStar = false;
    bool checkedPetKill = false;
	bool checkedPetHSweet = false;

    /// <summary>
    /// On success the enemy and then each recorded shot are polymorphed, each shot getting its own
    /// Box.GetContentPolymorph result.
    /// </summary>
    bool CheckPetRandom() {
        if (!checkedPetRandom)
        {
            if (transform.position.y < 4f)
            {
                checkedPetRandom = true;
                if (Random.value < PetStats.GetRandomEnemyProb(-2))
                {
                    Polymorph(string.Empty);
                    for (int s = 0; s < shots.Count; s++)
                    {
                        shots[s].Polymorph(string.Empty);
                    }
                    return true;
                }
            }
        }

        return false;
    }

    void Polymorph(string _param)
    {
        if (!Control.dead && !Control.instance.levelDash)
        {
            MissionManagement.MEvent(Session.Events.KillEnemy, (int)type);
        }

        Audio.instance.Play(Audio.Clips.PinataHit, 1f, transform.position.x / Control.limit);

        MuerteEnemyFX.instance.Make(transform.position);
        EntityPool.Spawn(Box.GetContentPolymorph(), transform.position);
        EntityPool.Despawn(this);
    }

    /// <summary>
    /// This check and the ones below follow one pattern: the enemy transforms first, then each
    /// recorded shot gets the matching FireBall method.
    /// </summary>
    bool CheckPetSweet() {
		if (!checkedPetSweet) {
			if (transform.position.y < 4f) {
				checkedPetSweet = true;
				if (Random.value < PetStats.GetSweetEnemyProb (-2)) {
					TurnSweet (string.Empty);
					for (int s = 0; s < shots.Count; s++) {
						shots[s].TurnSweet (string.Empty);
					}
					return true;
				}
			}
		}

		return false;
	}

    void TurnSweet(string _param)
    {
        if (!Control.dead && !Control.instance.levelDash)
        {
            MissionManagement.MEvent(Session.Events.KillEnemy, (int)type);
        }

        Audio.instance.Play(Audio.Clips.PinataHit, 1f, transform.position.x / Control.limit);

        MuerteEnemyFX.instance.Make(transform.position);
        EntityPool.Spawn("pastelin", this.transform.position);
        EntityPool.Despawn(this);
    }

    bool CheckPetHeart() {
		if (!checkedPetHeart) {
			if (transform.position.y < 4f) {
				checkedPetHeart = true;
				if (Random.value < PetStats.GetHeartProb (-2)) {
					TurnHeart (string.Empty);
					for (int s = 0; s < shots.Count; s++) {
						shots[s].TurnHeart (string.Empty);
					}
					return true;
				}
			}
		}

		return false;
	}

    void TurnHeart(string _param)
    {
        if (!Control.dead && !Control.instance.levelDash)
        {
            MissionManagement.MEvent(Session.Events.KillEnemy, (int)type);
        }

        Audio.instance.Play(Audio.Clips.PinataHit, 1f, transform.position.x / Control.limit);

        MuerteEnemyFX.instance.Make(transform.position);
        EntityPool.Spawn("corazoncito", this.transform.position);
        EntityPool.Despawn(this);
    }

    bool CheckPetCookie() {
		if (!checkedPetCookie) {
			if (transform.position.y < 4f) {
				checkedPetCookie = true;
				if (Random.value < PetStats.GetCookieProb (-2)) {
					TurnCookie (string.Empty);
					for (int s = 0; s < shots.Count; s++) {
						shots[s].TurnCookie (string.Empty);
					}
					return true;
				}
			}
		}

		return false;
	}

    /// <summary>
    /// Also spawns "efectoFirework" before the "pastelin_cookies" entry.
    /// </summary>
    void TurnCookie(string _param)
    {
        if (!Control.dead && !Control.instance.levelDash)
        {
            MissionManagement.MEvent(Session.Events.KillEnemy, (int)type);
        }

        Audio.instance.Play(Audio.Clips.PinataHit, 1f, transform.position.x / Control.limit);

        EntityPool.Spawn("efectoFirework", transform.position);
        MuerteEnemyFX.instance.Make(transform.position);
        EntityPool.Spawn("pastelin_cookies", this.transform.position);
        EntityPool.Despawn(this);
    }

    /// <summary>
    /// Each shot rolls its own weighted reward in FireBall.TurnStar, independent of the enemy's
    /// roll.
    /// </summary>
    bool CheckPetStar() {
		if (!checkedPetStar) {
			if (transform.position.y < 4f) {
				checkedPetStar = true;
				if (Random.value < PetStats.GetStarEnemyProb (-2)) {
					TurnStar ();
					for (int s = 0; s < shots.Count; s++) {
						shots[s].TurnStar ();
					}
					return true;
				}
			}
		}

		return false;
	}

    void TurnStar()
    {
        if (!Control.dead && !Control.instance.levelDash)
        {
            MissionManagement.MEvent(Session.Events.KillEnemy, (int)type);
        }

        Audio.instance.Play(Audio.Clips.PinataHit, 1f, transform.position.x / Control.limit);

        MuerteEnemyFX.instance.Make(transform.position);

        // r thresholds 0.35, 0.65 and 0.95 give 35% purple, 30% red, 30% "bubbleSoul100" and 5%
        // "feather".
        string gem = "bubbleSoulPurple";
        float r = Random.value;
        if (r < 0.35f)
        {
            gem = "bubbleSoulPurple";
        }
        else if (r >= 0.35f && r < 0.65f)
        {
            gem = "bubbleSoulRed";
        }
        else if (r >= 0.65f && r < 0.95f)
        {
            gem = "bubbleSoul100";
        }
        else
        {
            gem = "feather";
        }

        EntityPool.Spawn(gem, this.transform.position);
        EntityPool.Despawn(this);
    }

    /// <summary>
    /// On success the pet thunder plays on the enemy, and ThunderStruck kills it and messages every
    /// shot. Then each shot is despawned and gets its own pet thunder, with target, captured before
    /// the kill, as the second argument.
    /// </summary>
    bool CheckPetKill() {
        if (!checkedPetKill)
        {
            if (transform.position.y < 4f)
            {
                checkedPetKill = true;
                if (Random.value < PetStats.GetKillEnemyProb(-2))
                {
                    GameObject target = this.gameObject;

                    Thunder.instance.DoPet(this.gameObject, null);

                    ThunderStruck();

                    for (int s = 0; s < shots.Count; s++)
                    {
                        EntityPool.Despawn(shots[s]);

                        Thunder.instance.DoPet(shots[s].gameObject, target);
                    }

                    return true;
                }
            }
        }

        return false;
    }

	bool CheckPetHSweet() {
		if (!checkedPetHSweet) {
			if (transform.position.y < 4f) {
				checkedPetHSweet = true;
				if (Random.value < PetStats.GetHalloweenSweetEnemyProb (-2)) {
					TurnHSweet (string.Empty);
					for (int s = 0; s < shots.Count; s++) {
						shots [s].TurnHSweet (string.Empty);
					}
					return true;
				}
			}
		}

		return false;
	}

	void TurnHSweet(string _param)
	{
		if (!Control.dead && !Control.instance.levelDash)
		{
			MissionManagement.MEvent(Session.Events.KillEnemy, (int)type);
		}

		Audio.instance.Play(Audio.Clips.PinataHit, 1f, transform.position.x / Control.limit);

		MuerteEnemyFX.instance.Make(transform.position);
		EntityPool.Spawn("pastelinHalloween", this.transform.position);
		EntityPool.Despawn(this);
	}


	/// <summary>
	/// While super-dashing or with wings, the box becomes 0.75 by 0.88, the case in which contact
	/// kills this enemy.
	/// </summary>
	public override Vector2 GetSize () {
		if (Control.instance.onSuperDash || Control.instance.wings) {
			return new Vector2 (0.75f, 0.88f);
		}
		return base.GetSize ();
	}

	public override void Hazarded () {
		// A hazard kill drops no soul.
		Die (false);
	}

	public override void CheckCollision () {
		if (doCarry) {
			return;
		}

		if (Control.instance.GetHitRect ().Contains (ClosestPoint ())) {
			if (Control.instance.onSuperDash || Control.instance.wings) {
				Die ();
			} else {
				// Without dash or wings, the player is hurt only when this enemy is above a point
				// 0.5 below the player.
				if (transform.position.y > Control.instance.player.transform.position.y - 0.5f) {
					Control.instance.HitEnemy ();
				}
			}
		}
	}
}
