/*
 * Physics pickup reused through the entity pool. Each enable adds the item to the shared items
 * list, restarts its Rigidbody2D from rest and switches to spriteNavidad when that sprite is set
 * and Stats.IsNavidad() holds. Disabling stops simulation. Because physics moves it, MoveUpdate
 * returns the current position unchanged. Any trigger contact passes the item to Pinata.Pick.
 */
using System.Collections.Generic;
using UnityEngine;

public class PinataItem : Entity {
	public bool feather;
	public bool egg;
	public int value = 1;
	public static List<PinataItem> items;
	public static int activeItems = 0;
	public Sprite spriteNavidad;

	[HideInInspector] public Rigidbody2D rigidbodi;
	SpriteRenderer rend;

	public override void OnCreatet(){
		rigidbodi = GetComponent<Rigidbody2D>();
		rigidbodi.simulated = false;
		rend = GetComponent<SpriteRenderer>();
	}

	public override void OnEnablet(){
		if(items == null) items = new List<PinataItem>(200);
		items.Add(this);

		rigidbodi.simulated = true;
		rigidbodi.velocity = Vector3.zero;
		rigidbodi.angularVelocity = 0;
		if(spriteNavidad != null && Stats.IsNavidad() && rend.sprite != spriteNavidad){
			rend.sprite = spriteNavidad;
		}
	}

	public override Vector3 MoveUpdate(float _delta, Vector3 _deltaBase){
		return transform.position;
	}

	public override void GameUpdate(float _delta){
    }

	public override void OnDisablet(){
		rigidbodi.simulated = false;
		rigidbodi.velocity = Vector3.zero;
		rigidbodi.angularVelocity = 0;
	}

	void OnTriggerEnter2D(Collider2D _col){
		Pinata.instance.Pick(this);
	}
}
