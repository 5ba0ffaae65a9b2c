/*
 * Moves a spinning projectile horizontally at a shared speed, despawns it once it passes the play
 * area, and hurts the player on contact after a short grace period. Enemy_HShot spawns these and
 * calls Polymorph, the Turn* methods and ThunderStruck so each shot changes along with its
 * shooter.
 */
using UnityEngine;

public class FireBall : Entity {

	/// <summary>
	/// Grace time after each enable during which CheckCollision ignores the player; MoveUpdate
	/// counts it down with Time.deltaTime.
	/// </summary>
	float time = 0.25f;
	/// <summary>
	/// Shared by every fireball; direction true moves toward -x, false toward +x.
	/// </summary>
	public static float speed = 4f;

	public override void OnEnablet () {
		base.OnEnablet ();
		time = 0.25f;
	}

	public override Vector3 MoveUpdate (float _delta, Vector3 _base) {
		if (time > 0f) {
			time -= Time.deltaTime;
		}

		Vector3 pos = base.MoveUpdate (_delta, _base);
		// Mirrors the sprite so it faces its travel direction.
		this.transform.localScale = new Vector3 (direction? -1f : 1f, 1f, 1f);

		pos += (_delta * speed * Vector3.right) * ((direction)? -1f : 1f);

		return pos;
	}

	public override void GameUpdate (float _delta) {
		// Spins at 500 degrees per unit of _delta, clockwise when moving +x and counter-clockwise
		// when moving -x.
		this.transform.rotation = Quaternion.Euler (this.transform.rotation.eulerAngles + new Vector3 (0f, 0f, _delta * -500f * ((direction)? -1f : 1f)));

		// Despawns once it is more than one unit past Control.limit on either side.
		if (Mathf.Abs(this.transform.position.x) > (Control.limit + 1f)) {
			EntityPool.Despawn (this);
		}
	}

	public void TurnStar() {
		MuerteEnemyFX.instance.Make (this.transform.position);

		string gem = "bubbleSoulPurple";
		float r = Random.value;
		// Same weights as the enemies' reward roll: 35% purple, 30% red, 30% "bubbleSoul100" and
		// 5% "feather".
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

        Audio.instance.Play(Audio.Clips.PinataHit, 1f, transform.position.x / Control.limit);

        EntityPool.Spawn(gem, this.transform.position);
		EntityPool.Despawn (this);
	}

	public void TurnSweet(string _param) {
        Audio.instance.Play(Audio.Clips.PinataHit, 1f, transform.position.x / Control.limit);

        MuerteEnemyFX.instance.Make (this.transform.position);
		EntityPool.Spawn ("pastelin", this.transform.position);
		EntityPool.Despawn (this);
	}

	public void TurnHSweet(string _param) {
        Audio.instance.Play(Audio.Clips.PinataHit, 1f, transform.position.x / Control.limit);

        MuerteEnemyFX.instance.Make(this.transform.position);
		EntityPool.Spawn ("pastelinHalloween", this.transform.position);
		EntityPool.Despawn (this);
	}

    public void Polymorph(string _param)
    {
        Audio.instance.Play(Audio.Clips.PinataHit, 1f, transform.position.x / Control.limit);

        MuerteEnemyFX.instance.Make(this.transform.position);
        EntityPool.Spawn(Box.GetContentPolymorph(), this.transform.position);
        EntityPool.Despawn(this);
    }

    public void TurnCookie(string _param) {
        Audio.instance.Play(Audio.Clips.PinataHit, 1f, transform.position.x / Control.limit);

        EntityPool.Spawn("efectoFirework", this.transform.position);
        MuerteEnemyFX.instance.Make (this.transform.position);
		EntityPool.Spawn ("pastelin_cookies", this.gameObject.transform.position);
		EntityPool.Despawn (this);
	}

	public void TurnHeart(string _param) {
        Audio.instance.Play(Audio.Clips.PinataHit, 1f, transform.position.x / Control.limit);

        MuerteEnemyFX.instance.Make(transform.position);
		EntityPool.Spawn ("corazoncito", this.transform.position);
		EntityPool.Despawn (this);
	}

	public void ThunderStruck () {
		Die ();
	}

	public void Die() {
		EntityPool.Despawn (this);
	}

	public override void Hazarded () {
		Die ();
	}

	public override void CheckCollision () {
		if (time > 0f) {
			return;
		}

		// Contact always removes the fireball, but it only calls HitMegaBrick when neither wings
		// nor levelDash is active.
		if (Control.instance.GetHitRect ().Contains (ClosestPoint ())) {
			if (!Control.instance.wings) {
				if (!Control.instance.levelDash) {
					Control.instance.HitMegaBrick ();
				}
			}
			EntityPool.Despawn (this);
		}
	}
}
