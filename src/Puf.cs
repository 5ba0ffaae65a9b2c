/*
 * Cloud puff that shows a random sprite. When the player's pick rect reaches it, it counts a cloud
 * traversal for missions, spawns a puff effect and returns to the pool.
 */
using UnityEngine;

public class Puf : Entity {
	public Sprite[] possibles;

	#region implemented abstract members of Entity
	public override void OnEnablet ()
	{
		base.OnEnablet ();

		GetComponent<SpriteRenderer>().sprite = possibles[Random.Range(0,possibles.Length)];
		GetComponent<SpriteRenderer>().enabled = true;
	}

	public override void CheckCollision ()
	{
		Vector3 pos = ClosestPoint();

		if (Control.instance.GetPickRect().Contains(pos)){
			
			MissionManagement.MEvent(Session.Events.CloudTraversed, 1);
			
			EntityPool.Spawn("pufFX", transform.position);
			EntityPool.Despawn(this);
		}
	}
	#endregion
}
