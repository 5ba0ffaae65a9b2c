using UnityEngine;

/// <summary>
/// Group of pickups that pays a bonus equal to its length once all are taken.
/// </summary>
public class Streak{
	int remaining;
	int origNum;

	public Streak(int _length){
		remaining = _length;
		origNum = _length;
	}

	public void AddLength(int _length){
		remaining += _length;
		origNum += _length;
	}

	public void Pick(){
		// The first pick (remaining still equals origNum) reports the streak size.
		if (remaining == origNum && Variation.soul != null)
		{
			Variation.soul.SetIndex(0);
			Variation.soul.SetParam(origNum);
		} 

		remaining--;
		// The bonus fires only on reaching exactly 0; Lost sets remaining to -1, so later picks never
		// reach 0.
		if (remaining == 0) {
			Control.instance.GenericBonus(origNum);
			Audio.instance.Play(Audio.Clips.Bonus, 1f, Control.instance.player.transform.position.x/Control.limit);
		}
	}


	public void Lost(){
		remaining = -1;

	}


}
