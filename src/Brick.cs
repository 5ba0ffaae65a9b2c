/*
 * Breakable wall entity. CheckCollision breaks it for points when the player is super-dashing, has
 * wings or is jumping; otherwise it costs the player through Control.HitBrick. Hive members hand a
 * good break to their BrickHive, which destroys the whole group. Once the brick falls below y = 4,
 * a single roll may turn it into a cloud instead.
 */
using UnityEngine;

public class Brick : Entity {
	public BrickHive hive;
    public Sprite normal;
    public Sprite broken;

    /// <summary>
    /// broke keeps a bad break from hitting the player again; OnEnablet resets it for pooled reuse.
    /// </summary>
    bool broke;
    bool checkedPetCloud;

    public override void OnEnablet()
    {
        base.OnEnablet();
        GetComponent<SpriteRenderer>().sprite = normal;
        checkedPetCloud = false;

        broke = false;
    }

    void DoBroken() {
        broke = true;
        GetComponent<SpriteRenderer>().sprite = broken;
        Audio.instance.Play(Audio.Clips.BreakWall, 1, transform.position.x / Control.limit);
    }

    /// <summary>
    /// A hive break scores 150, against 50 for a lone brick. The tutorial step is advanced without
    /// checking which step is current.
    /// </summary>
    void HiveGoodBreak() {

        hive.Hit(this);

        if(Tutorial.running) StoreGeneral.instance.tutorial.Step3Enemy();
        if(!Control.dead && !Control.instance.levelDash)
            MissionManagement.MEvent(Session.Events.KillBrick, 1);
        Control.instance.GenericBonus(150);
    }

    void GoodBreak() {
        if(Tutorial.running && StoreGeneral.instance.tutorial.step == 1) StoreGeneral.instance.tutorial.Step3Enemy();
        if(!Control.dead && !Control.instance.levelDash)
            MissionManagement.MEvent(Session.Events.KillBrick, 1);

        Control.instance.GenericBonus(50);
        Die();
    }
    void BadBreak() {
        // danger is read before HitBrick, so the broken sprite is shown only if the player was not
        // already in danger before this hit.
        bool danger = Control.instance.danger;
        Control.instance.HitBrick();
        if(!danger) {
            DoBroken();
        }
    }
    
	/// <summary>
	/// Called when the brick is lost; a hive member dissolves its hive.
	/// </summary>
	public override void OnLost() {
		if(hive != null) hive.VJump(this);
	}

    public override void Hazarded() {
        Die();
    }

    public override void CheckCollision() {
        if(doCarry || broke) return;

        if(Control.instance.GetHitRect().Contains(ClosestPoint())) {
            if(Control.instance.onSuperDash || Control.instance.wings || Control.instance.onJump) {
				if(hive != null) {
					HiveGoodBreak();
				}
				else {
					GoodBreak();
				}
            }
            else {
                BadBreak();
            }
        }
    }

    public override void GameUpdate(float _delta)
    {
        if(!checkedPetCloud) CheckPetCloud();
    }
    void CheckPetCloud() {
        if(!checkedPetCloud) {
            // checkedPetCloud is set whether or not the roll succeeds, so each enable gets exactly
            // one cloud roll.
            if(transform.position.y < 4) {
                if(Random.value < PetStats.GetCloudWallProb(-2))
                    TurnCloud(string.Empty);
                checkedPetCloud = true;
            }
        }
    }
    public void TurnCloud(string _param) {
        Audio.instance.Play(Audio.Clips.PinataHit, 1, transform.position.x / Control.limit);
        MuerteEnemyFX.instance.Make(transform.position);
        EntityPool.Spawn("puf", transform.position);
        EntityPool.Despawn(this);
    }
    /// <summary>
    /// Worth 50 alone and 20 as a hive member. Either way, Die removes only this brick.
    /// </summary>
    public void ThunderStruck() {
        if(hive == null) {
            Control.instance.GenericBonus(50, transform.position);
            Die();
        } else {
            Control.instance.GenericBonus(20, transform.position);
            Die();
        }
    }

    /// <summary>
    /// Hive breaks pass false so that BrickHive.Hit can play a single sound for the whole group.
    /// </summary>
    public void Die(bool _doSound = true) {
        if (_doSound)
        {
            Audio.instance.Play(Audio.Clips.BreakWall, 1, transform.position.x / Control.limit);
        }
        MorceauxFX.Make(transform.position);
        EntityPool.Despawn(this);
    }
}
