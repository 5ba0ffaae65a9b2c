/*
 * Passes a mouse-down on this collider to the assigned Home.
 */
using UnityEngine;

public class RuneTouchCollider : MonoBehaviour {
	public Home home;

	void OnMouseDown(){
		home.OnMouseDownCollider();
	}
}
