/*
 * Collectible that shows a random sprite from sprites. When the player's pick rect or any pet's
 * rect contains it, it plays a prize sound, grants a bonus of 75 and returns to the pool.
 */
using UnityEngine;

public class Pastelin : Entity {
	public Sprite[] sprites;

	#region implemented abstract members of Entity
	public override void OnEnablet ()
	{
		base.OnEnablet ();
		GetComponent<SpriteRenderer>().sprite = sprites[Random.Range(0, sprites.Length)];
	}

	public override void CheckCollision ()
	{
		if (doCarry) return;

		Vector3 pos = ClosestPoint();

		bool checkPetPick = false;

		for (int i = 0; i < Pet.pets.Count; i++)
		{
			// Each pet is tested against this entity's closest point to that pet, not to the
			// player.
			checkPetPick = checkPetPick || Pet.pets[i].GetRect().Contains(ClosestPoint(Pet.pets[i].transform.position));
		}

		if (Control.instance.GetPickRect().Contains(pos) || checkPetPick){
			Audio.instance.Play(Audio.Clips.Prize,1f, transform.position.x/Control.limit);
			Control.instance.GenericBonus(75, transform.position);
			EntityPool.Despawn(this);
		}
	}
	#endregion
}
