/*
 * Wall that drifts sideways and turns back at the play-field edges. It breaks like a plain brick
 * (100 points for a good break), has no hive, and also gets a single cloud roll below y = 4.
 */
using UnityEngine;

public class BrickSpring : Entity {
    const float horizontalSpeed = 1.5f;
    public Sprite normal;
    public Sprite broken;

    public bool broke;
    bool checkedPetCloud;
	private float m_horizontalSpeed = horizontalSpeed;

	public override void OnEnablet()
    {
        broke = false;
		// Each spawn moves at 0.75 to 1.5 units per second.
		m_horizontalSpeed = Random.Range(0.5f,1.0f) * horizontalSpeed;
        base.OnEnablet();
        direction = Random.Range(0f, 1f) < .5f;
        
        GetComponent<SpriteRenderer>().sprite = normal;
        checkedPetCloud = false;
    }

    public override Vector3 MoveUpdate(float _delta, Vector3 _base)
    {
        Vector3 ret = base.MoveUpdate(_delta, _base);
        ret += (Vector3.right * m_horizontalSpeed * _delta * (direction ? 1 : -1) * Control.globalMult);

        // The direction flips once x reaches ±Control.limit; the position itself is not clamped.
        if(ret.x <= Control.limit * -1 || ret.x >= Control.limit) {
            direction = !direction;
        }

        return ret;
    }

    void DoBroken() {
        broke = true;
        GetComponent<SpriteRenderer>().sprite = broken;
        Audio.instance.Play(Audio.Clips.BreakWall, 1, transform.position.x / Control.limit);
    }

    void GoodBreak() {
        if(Tutorial.running && StoreGeneral.instance.tutorial.step == 1) StoreGeneral.instance.tutorial.Step3Enemy();
        if(!Control.dead && !Control.instance.levelDash)
            MissionManagement.MEvent(Session.Events.KillBrick, 1);

        Control.instance.GenericBonus(100);
        Die();
    }
    /// <summary>
    /// danger is sampled before HitBrick, so the wall shows as broken only when the player was not
    /// already in danger.
    /// </summary>
    void BadBreak() {
        bool danger = Control.instance.danger;
        Control.instance.HitBrick();
        if(!danger) {
            DoBroken();
        }
    }
    
    public override void Hazarded() {
        Die();
    }

    public override void CheckCollision() {
        if(doCarry || broke) return;

        if(Control.instance.GetHitRect().Contains(ClosestPoint())) {
            if(Control.instance.onSuperDash || Control.instance.wings || Control.instance.onJump) {
                GoodBreak();
            }
            else {
                BadBreak();
            }
        }
    }
    
    public void ThunderStruck() {
        Die();
    }

    public override void GameUpdate(float _delta)
    {
        if(!checkedPetCloud) CheckPetCloud();
    }
    void CheckPetCloud() {
        if(!checkedPetCloud) {
            // The roll happens once, whatever its result, because the flag is set in either case.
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

    public void Die() {
        MorceauxFX.Make(transform.position);
        EntityPool.Despawn(this);
		Audio.instance.Play(Audio.Clips.BreakWall, 1, transform.position.x / Control.limit);
    }
}
