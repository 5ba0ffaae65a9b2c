/*
 * Collected when the player's pick rect or any pet's rect contains its closest point: this plays
 * the Rune sound, calls PickFeather, shows PickFX and despawns. A carried feather does no checks.
 */
using UnityEngine;

public class Feather : Entity {

	public override void CheckCollision () {
		if (doCarry) {
			return;
		}

		Vector3 cp = ClosestPoint ();
		bool petTouches = false;
		for (int i = 0; i < Pet.pets.Count; i++) {
			petTouches |= Pet.pets [i].GetRect ().Contains (ClosestPoint (Pet.pets [i].transform.position));
		}

		if (Control.instance.GetPickRect ().Contains (cp) || petTouches) {
			Audio.instance.Play (Audio.Clips.Rune, 1f, transform.position.x / Control.limit);
			Control.instance.PickFeather ();
			PickFX.Make (transform.position);
			EntityPool.Despawn (this);
		}
	}
}
