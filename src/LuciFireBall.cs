/*
 * Fireball entity that falls straight down while spinning. On touching the player it despawns, and
 * the player takes a mega-brick hit unless they have wings.
 */
using UnityEngine;

public class LuciFireball : Entity {
	public override Vector3 MoveUpdate(float _delta, Vector3 _base){
		Vector3 pos = transform.position;
		// The fall rate is 1.5 times Control.speed, times speedMult (at least 1) and globalMult.
		// For example, speed 2, speedMult 0.5 and globalMult 1 give 3 units per second.
		pos += Vector3.up * -1 * Control.speed * 1.5f * _delta * Mathf.Max(Control.speedMult, 1) * Control.globalMult;
		return pos;
	}
	
	public override void GameUpdate(float _delta){
		transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles + (new Vector3(0,0,_delta * -500)));
	}

	public void Die(){
		EntityPool.Despawn(this);
	}

	public void ThunderStruck(){

		Die();
	}

	public void OnTriggerEnter2D(Collider2D _info){
		if(_info.gameObject.tag == "Player"){
			if(!Control.instance.wings){
				Control.instance.HitMegaBrick();
			}
			
			EntityPool.Despawn(this);
		}
	}
}
