/*
 * Travels horizontally like FireBall and despawns one unit past Control.limit, but touching the
 * player plays the Prize sound, grants GenericBonus 75 and removes it.
 */
using UnityEngine;

public class Fireball_Heart : Entity {

	public static float speed = 4f;

	public ParticleSystem parts;

	public override void OnEnablet () {
		base.OnEnablet ();
	}

	public override Vector3 MoveUpdate (float _delta, Vector3 _base) {
		Vector3 pos = base.MoveUpdate (_delta, _base);
		// The particle start speed flips sign with direction.
		parts.startSpeed = (direction) ? -3f : 3f;

		pos += (_delta * speed * Vector3.right) * ((direction)? -1f : 1f);

		return pos;
	}

	public override void GameUpdate (float _delta) {
		if (Mathf.Abs(this.transform.position.x) > (Control.limit + 1f)) {
			EntityPool.Despawn (this);
		}
	}

	public void Die() {
		EntityPool.Despawn (this);
	}

	public override void Hazarded () {
		Die ();
	}

	public override void CheckCollision () {
		if (Control.instance.GetHitRect ().Contains (ClosestPoint ())) {
            Audio.instance.Play(Audio.Clips.Prize, 1f, transform.position.x / Control.limit);
            Control.instance.GenericBonus (75, base.transform.position);
			EntityPool.Despawn (this);
		}
	}
}
