/*
 * Magnet power-up that the player or any pet can collect. Collecting it gives the player the
 * magnet, plays a sound and pick effect, and returns it to the pool.
 */
using UnityEngine;

public class PowerUp_Magnetic : Entity {

	#region implemented abstract members of Entity

	public override void CheckCollision ()
	{
		if (doCarry) return;
		
		Vector3 pos = ClosestPoint();

		
		bool checkPetPick = false;
		
		for (int i = 0; i < Pet.pets.Count; i++)
		{
			checkPetPick = checkPetPick || Pet.pets[i].GetRect().Contains(ClosestPoint(Pet.pets[i].transform.position));
		}
		
		if (Control.instance.GetPickRect().Contains(pos) || checkPetPick){
			// The pickup counts toward missions only when boostDistance is zero or below.
			if (Control.instance.boostDistance <= 0f)
			{
				MissionManagement.MEvent(Session.Events.PickPowerup, 1);
			}

			Audio.instance.Play(Audio.Clips.Powerup,1f, transform.position.x/Control.limit);
			Control.instance.PickMagnet();
			PickFX.Make(this.transform.position);
			EntityPool.Despawn(this);
		}
	}
	#endregion
}
