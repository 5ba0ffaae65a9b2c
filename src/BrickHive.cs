/*
 * Groups bricks so that a good break on one brick destroys every active member. Vanish unlinks all
 * members so that each of them acts alone afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class BrickHive {
	List<Brick> hive;

	public BrickHive(Entity[] _bricks) {
		hive = new List<Brick>();
		for(int i=0;i<_bricks.Length;i++) {
			// Every element is expected to be a Brick; each one gets a back-reference to this
			// hive.
			var brick = _bricks[i] as Brick;
			hive.Add(brick);
			brick.hive = this;
		}
	}

	public void VJump(Entity _e) {
        if(Tutorial.running) StoreGeneral.instance.tutorial.Step1EnemyVoid();
        Vanish();
	}

    public void Vanish() {
        foreach(var b in hive) {
            b.hive = null;
        }
        hive = null;
    }

	public void Hit(Brick _brick, bool _firstHit=false) {
		Audio.instance.Play(Audio.Clips.BreakWall, 1, 0);

        foreach(var b in hive) {
            // Only active members die, silently, after the one shared sound.
            if(b.isActiveAndEnabled)
                b.Die(false);
        }

        Vanish();
	}
	
}
