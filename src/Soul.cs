/*
 * A pickup that, once picked by the player, a pet or a dying enemy, flies toward the HUD's
 * "jumpArrows" object and is then credited through PickupSoul and despawned. Before pickup, a
 * magnetized soul shrinks as it nears the player. A linked Streak is told on pick, or on disable
 * if the soul was never picked.
 */
using UnityEngine;

public class Soul : Entity {

	public Sprite sprite;
	public Sprite spriteNavidad;

	public SpriteRenderer renderer;
	public Streak streak;

	/// <summary>
	/// The amount credited. It also picks the sound, and 5 or more shows a "+N" label.
	/// </summary>
	public int souls = 1;

	private bool setup = false;
	private bool picked = false;

	private const float timeMoveMax = 0.75f;
	/// <summary>
	/// Counts down from 0.75 s after pickup. The soul is stocked at 0.25, so the flight lasts about
	/// 0.5 s.
	/// </summary>
	private float timeMove = timeMoveMax;
	Vector3 origPosition;

	public override void OnEnablet()
	{
		base.OnEnablet ();
		picked = false;
		origPosition = transform.position;
		timeMove = timeMoveMax;
		renderer.sprite = Control.NavidadEfectiva() && spriteNavidad != null? spriteNavidad : sprite;
	}

	public override Vector3 MoveUpdate (float _delta, Vector3 _base)
	{
		Vector3 r = base.MoveUpdate(_delta, _base);

		if(picked && !Control.instance.paused)
		{
			// Uses Time.deltaTime rather than _delta.
			timeMove -= Time.deltaTime;
			// Lerps from the current position, not the start, by 1 − timeMove/0.75. For example,
			// at timeMove 0.5, t = 1/3 of the remaining gap.
			r = Vector3.Lerp(transform.position, StoreGeneral.instance.hud.transform.Find("jumpArrows").transform.position, (1 - timeMove / timeMoveMax));

			if(timeMove <= 0.25f)
			{ Stock(); }
			
			if(transform.localScale != Vector3.one)
			{ transform.localScale = Vector3.one; }
			
		}
		else if(alreadyMagnetized)
		{
			// For example, 1 unit above the player gives scale 0.5, 2 or more gives 1, and at or
			// below the player it clamps to 0.2.
			transform.localScale = Vector3.one *  Mathf.Clamp( (r.y - Control.instance.player.transform.position.y)/2f , 0.2f, 1f);
		}

		return r;
	}

	void Stock()
	{
		Control.instance.PickupSoul(souls);
		EntityPool.Despawn( this);
	}

	public void Pick()
	{
		picked = true;

		// The reference is cleared so OnDisablet doesn't also call Lost.
		if(streak != null) { streak.Pick(); streak = null; }

		Audio.Clips clip = Audio.Clips.Soul1;

		// Counts not listed below keep Soul1.
		switch (souls)
		{
			case 1:
			clip = Audio.Clips.Soul;
			break;
			
			case 2:
			clip = Audio.Clips.Soul1;
			break;
			
			case 3:
			clip = Audio.Clips.Soul2;
			break;
			
			case 5:
			clip = Audio.Clips.Soul3;
			break;
			
			case 15:
			clip = Audio.Clips.Soul4;
			break;
		}

		if(souls >= 5)
		{
			Control.instance.Cartilito(souls.ToString(), 1, false, "+");
		}

		// In bonus, the soul is credited at once with no flight.
		if(LevelSystem.instance.onBonusVisually)
		{ Stock (); }

		if(!Options.smooth)
		{
		}


		Audio.instance.Play ( clip, 1f, transform.position.x / Control.limit);
	}


	public override void OnDisablet ()
	{
		base.OnDisablet ();
		if(streak != null) { streak.Lost(); }
	}

	public override void Hazarded ()
	{
		// Once picked, a soul ignores hazards until it is stocked.
		if(picked) { return; }
		EntityPool.Despawn(this);
	}

	public override void CheckCollision ()
	{
		if(doCarry || picked) { return; }

		Vector3 closest = ClosestPoint();

		bool isNearPet = false;
		// True if any pet's rect contains the soul's closest point to that pet.
		for(int i = 0; i < Pet.pets.Count; i++)
		{ isNearPet = isNearPet || Pet.pets[i].GetRect().Contains(ClosestPoint(Pet.pets[i].transform.position)) ; }

		if(Control.instance.GetPickRect().Contains(closest) || isNearPet )
		{ Pick(); }
	}
}
