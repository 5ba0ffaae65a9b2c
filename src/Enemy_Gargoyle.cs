/*
 * Runs a pooled enemy that drifts sideways and bounces between x = -3.1 and 3.1. It plays a
 * four-step sprite cycle with a hat that follows each frame, and on contact it either hurts the
 * player or is killed. OnEnablet resets all per-life state. GameUpdate animates the sprite and,
 * once the enemy is below y = 4, rolls each pet transformation once in a fixed order, stopping at
 * the first that succeeds. Die, Polymorph and every Turn* method end by despawning the instance,
 * after reporting a KillEnemy mission event unless the player is dead or in levelDash.
 */
using UnityEngine;

public class Enemy_Gargoyle : Entity {

	public GameObject soul;
	public Enemy.EnemyType type;

	/// <summary>
	/// Base sideways speed per unit of _delta; OnEnablet copies it back into horizontalSpeed so
	/// each life starts from the same value.
	/// </summary>
	const float originalSpeed = 1.5f;
	/// <summary>
	/// Half-width of the bounce band: once the absolute x of the new position passes 3.1 the
	/// heading flips.
	/// </summary>
	const float limit = 3.1f;
	private float horizontalSpeed = 1.5f;

	/// <summary>
	/// Becomes true as soon as any pet check succeeds, so every later check in this and following
	/// updates is skipped.
	/// </summary>
	bool transformed = false;

	/// <summary>
	/// GameUpdate only ever shows indices 0 to 2, so at least three sprites are needed here.
	/// </summary>
	public Sprite[] frames;

	public GameObject hat;
	/// <summary>
	/// Indexed by the same frame number as frames, so it also needs at least three entries.
	/// </summary>
	public Vector3[] hatPositions;

	/// <summary>
	/// Length of one full animation cycle; with the factor of 4 in GameUpdate each step lasts
	/// 0.125.
	/// </summary>
	const float animTimeMax = 0.5f;
	int lastFrame = 0;
	float animTime = 0f;

	public override void OnEnablet () {
        // Only toggles the hat when its active state disagrees with Control.NavidadEfectiva(), so
        // an already matching hat is left untouched.
        if (Control.NavidadEfectiva() != hat.gameObject.activeSelf)
        {
            hat.SetActive(Control.NavidadEfectiva());
        }
		base.OnEnablet ();
		alreadyMagnetized = false;
		horizontalSpeed = originalSpeed;
		// Coin flip for the starting heading; true means moving toward +x. The scale sign is set
		// to match while its magnitude is kept.
		direction = Random.Range (0f, 1f) < 0.5f;
        this.transform.localScale = new Vector3((direction ? 1f : -1f) * Mathf.Abs(this.transform.localScale.x), transform.localScale.y, transform.localScale.z);

		float range = Mathf.Clamp (0f, 0f, 0.8f);
		horizontalSpeed *= 1f + (Random.Range (0f, range) * ((Random.Range (0f, 1f) > 0.5f)? -1f : 1f));

        // In the tutorial the sideways drift is zeroed, so only the base movement applies.
        if (Tutorial.running)
            horizontalSpeed = 0f;

		// Clears every one-shot pet flag so the next life can roll each transformation again.
		checkedPetSweet = false;
        checkedPetStar = false;
        checkedPetKill = false;
        checkedPetCookie = false;
		checkedPetHeart = false;
		checkedPetRandom = false;
        checkedPetHSweet = false;
		transformed = false;
	}

    public override void OnLost() {
        if (Tutorial.running) {
            StoreGeneral.instance.tutorial.Step1EnemyVoid ();
        }
    }

	public void ThunderStruck () {
		Die ();
	}

	/// <summary>
	/// With drop the soul prefab is spawned by name at this position and Pick is called on it at
	/// once. Hazarded passes false, so no soul appears.
	/// </summary>
	public void Die (bool drop = true) {
		MuerteEnemyFX.instance.Make (transform.position);

		if (drop) {
			Entity e = EntityPool.Spawn (soul.gameObject.name, transform.position);
			(e as Soul).Pick ();
		}

        // Mission kill counts are not reported after the player has died or during levelDash.
        if (!Control.dead && !Control.instance.levelDash)
        {
            MissionManagement.MEvent(Session.Events.KillEnemy, (int)type);
        }

		Audio.instance.Play (Audio.Clips.EnemyHit, 1f, transform.position.x / Control.limit);

		// The tutorial callback runs after the instance has been returned to the pool.
		EntityPool.Despawn (this);
		if (Tutorial.running) {
			StoreGeneral.instance.tutorial.Step3Enemy ();
		}
	}

	public override Vector3 MoveUpdate (float _delta, Vector3 _base) {
		// Adds the sideways drift on top of the base movement, scaled by Control.globalMult and
		// signed by direction.
		Vector3 pos = base.MoveUpdate (_delta, _base);
		pos += (Vector3.right * horizontalSpeed * _delta) * (direction? 1f : -1f) * Control.globalMult;

		// Past the band the heading flips and the sprite mirrors. The position is then pushed
		// along the new heading by twice the gap between the limit and the current transform x.
		// For example, transform x = 3.0 gives mod = 0.1, so pos moves 0.2 toward -x.
		if (Mathf.Abs (pos.x) > limit) {
			direction = !direction;
            this.transform.localScale = new Vector3((direction ? 1f : -1f) * Mathf.Abs(this.transform.localScale.x), transform.localScale.y, transform.localScale.z);

			float mod = limit - Mathf.Abs (transform.position.x);
			pos += Vector3.right * 2f * mod * (direction? 1f : -1f);
		}

		return pos;
	}

	public override void GameUpdate (float _delta) {
        // During levelDash the enemy dies, dropping its soul, when within 0.5 units of the player
        // (squared distance under 0.25).
        if (Control.instance.levelDash && Vector3.SqrMagnitude(transform.position - Control.instance.player.transform.position) < 0.25f)
        {
            Die();
        }

		// The cycle wraps after 0.5. The step is floor(animTime * 8) mod 4, with step 3 shown as
		// frame 1, so frames run 0,1,2,1. For example, animTime 0.4 gives floor(3.2) = 3, which is
		// shown as 1; exactly 0.5 gives 4 mod 4 = 0.
		animTime += _delta * Control.globalMult;
		if (animTime > animTimeMax) {
			animTime = 0f;
		}
		int nframe = Mathf.FloorToInt ((animTime * 4f) / animTimeMax);
		nframe %= 4;
		if (nframe == 3) {
			nframe = 1;
		}
		// The sprite is only swapped when the frame changes, but the hat position is written every
		// update.
		if (nframe != lastFrame) {
			lastFrame = nframe;

			GetComponent<SpriteRenderer> ().sprite = frames [lastFrame];
		}
		hat.transform.localPosition = hatPositions [lastFrame];

		// No pet check rolls during levelDash, and their flags stay unset, so they can still roll
		// afterwards. Each check runs only if all earlier ones failed, so earlier entries in this
		// order take precedence.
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
    /// One flag per transformation. A flag is set the first time the enemy is checked below y = 4,
    /// whether or not the roll succeeds, so each transformation is tried at most once per life.
    /// </summary>
    bool checkedPetKill = false;
    bool checkedPetRandom = false;
    bool checkedPetSweet = false;
    bool checkedPetHeart = false;
    bool checkedPetCookie = false;
    bool checkedPetStar = false;
	bool checkedPetHSweet = false;

    /// <summary>
    /// Below y = 4, rolls once against the kill probability. On success the pet thunder plays on
    /// this object and the enemy dies with a soul drop, returning true.
    /// </summary>
    bool CheckPetKill() {
        if (!checkedPetKill)
        {
            if (transform.position.y < 4f)
            {
                checkedPetKill = true;
                if (Random.value < PetStats.GetKillEnemyProb(-2))
                {
                    Thunder.instance.DoPet(this.gameObject, null);

                    ThunderStruck();

                    return true;
                }
            }
        }

        return false;
    }

    bool CheckPetRandom() {
        if (!checkedPetRandom)
        {
            if (transform.position.y < 4f)
            {
                checkedPetRandom = true;
                if (Random.value < PetStats.GetRandomEnemyProb(-2))
                {
                    Polymorph(string.Empty);
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Swaps the enemy for whatever pool entry Box.GetContentPolymorph returns, after the same
    /// mission event, sound and effect as the other transformations. _param is not read.
    /// </summary>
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
    /// Same one-roll pattern as CheckPetKill; success replaces the enemy with the "pastelin" pool
    /// entry.
    /// </summary>
    bool CheckPetSweet() {
		if (!checkedPetSweet) {
			if (transform.position.y < 4f) {
				checkedPetSweet = true;
				if (Random.value < PetStats.GetSweetEnemyProb (-2)) {
					TurnSweet (string.Empty);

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

					return true;
				}
			}
		}

		return false;
	}

    /// <summary>
    /// Unlike the other transformations, this one also spawns "efectoFirework" before the
    /// "pastelin_cookies" entry.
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

    bool CheckPetStar() {
		if (!checkedPetStar) {
			if (transform.position.y < 4f) {
				checkedPetStar = true;
				float rand = Random.value;
				if (rand < PetStats.GetStarEnemyProb (-2)) {
					TurnStar ();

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

        // Weighted pick by r: below 0.35 gives purple (35%), 0.35 to 0.65 red (30%), 0.65 to 0.95
        // "bubbleSoul100" (30%), and the rest "feather" (5%). For example, r = 0.7 spawns
        // "bubbleSoul100".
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

	bool CheckPetHSweet() {
		if (!checkedPetHSweet) {
			if (transform.position.y < 4f) {
				checkedPetHSweet = true;
				if (Random.value < PetStats.GetHalloweenSweetEnemyProb (-2)) {
					TurnHSweet (string.Empty);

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
	/// While super-dashing or with wings the box becomes 1.1 by 0.8, which is exactly the case
	/// where contact kills this enemy.
	/// </summary>
	public override Vector2 GetSize () {
		if (Control.instance.onSuperDash || Control.instance.wings) {
			return new Vector2 (1.1f, 0.8f);
		}
		return base.GetSize ();
	}

	public override void Hazarded () {
		Die (false);
	}

	public override void CheckCollision () {
		// A carried enemy does no contact checks at all.
		if (doCarry) {
			return;
		}

		if (Control.instance.GetHitRect ().Contains (ClosestPoint ())) {
			if (Control.instance.onSuperDash || Control.instance.wings) {
				Die ();
			} else {
				// Without dash or wings, the player is only hit when this enemy is above a point
				// 0.5 below the player. For example, with the player at y = 2, an enemy at y = 1.6
				// hurts but one at 1.4 does not.
				if (transform.position.y > Control.instance.player.transform.position.y - 0.5f) {
					Control.instance.HitEnemy ();
				}
			}
		}
	}
}
