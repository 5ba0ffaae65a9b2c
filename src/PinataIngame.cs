/*
 * Pinata pickup that the player or any pet can collect. Collecting it plays a sound, reports a
 * pinata event to missions, adds one pinata to the stats, shows a pick effect and returns it to
 * the pool.
 */
using UnityEngine;

public class PinataIngame : Entity {
	#region implemented abstract members of Entity
	
	public override void OnEnablet ()
	{
		base.OnEnablet ();
		// The pool enable and disable hooks also switch the GameObject itself on and off.
		gameObject.SetActive(true);
	}
	
	public override void OnDisablet ()
	{
		base.OnDisablet ();
		gameObject.SetActive(false);
	}

	public override void CheckCollision ()
	{
		if (doCarry) return;
		
		bool checkPetPick = false;
		
		for (int i = 0; i < Pet.pets.Count; i++)
		{
			checkPetPick = checkPetPick || Pet.pets[i].GetRect().Contains(ClosestPoint(Pet.pets[i].transform.position));
		}
		
		Vector3 pos = ClosestPoint();
		if (Control.instance.GetPickRect().Contains(pos) || checkPetPick){ 
			Audio.instance.Play(Audio.Clips.Pinata,1f, transform.position.x/Control.limit);
			MissionManagement.MEvent(Session.Events.PickPinata, 1);
			Stats.AddPinata(1, true);
			PickFX.Make(transform.position);
			EntityPool.Despawn(this);
		}
	}
	#endregion
}
