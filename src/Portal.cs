/*
 * Level portal. When the player enters its trigger, it starts Control's transition with itself.
 * While the player or a Satan-tagged collider stays inside, the first or second child is shown and
 * follows it horizontally. Enabling hides both children and shows fire or fire2, depending on the
 * visual bonus state. A cinematic portal keeps its position instead of using the base movement.
 */
using UnityEngine;

public class Portal : Entity {
	public bool cinematic;

	#region implemented abstract members of Entity

	public override void OnEnablet ()
	{
		base.OnEnablet ();
		transform.GetChild(0).gameObject.SetActive(false);
		transform.GetChild(1).gameObject.SetActive(false);

		transform.Find("fire").gameObject.SetActive(!LevelSystem.instance.onBonusVisually);
		transform.Find("fire2").gameObject.SetActive(LevelSystem.instance.onBonusVisually);

	}

	#endregion

	public override Vector3 MoveUpdate (float _delta, Vector3 _base)
	{
		Vector3 pos;

		if (cinematic)
		{
			pos = transform.position;
		}
		else
		{
			pos = base.MoveUpdate(_delta,_base);
		}

		return pos;

	}

	public void OnTriggerEnter2D(Collider2D _info){
		if (_info.gameObject.tag == "Player"){
			Control.instance.Transition(this.gameObject);
		}
	}

	public void OnTriggerStay2D(Collider2D _info){
		if (_info.gameObject.tag == "Player"){
			transform.GetChild(0).gameObject.SetActive(true);
			// Only x follows the collider; the child's y and z stay where they are.
			transform.GetChild(0).transform.position = new Vector3(_info.transform.position.x, transform.GetChild(0).transform.position.y, transform.GetChild(0).transform.position.z);
		}
		if (_info.gameObject.tag == "Satan"){
			transform.GetChild(1).gameObject.SetActive(true);
			transform.GetChild(1).transform.position = new Vector3(_info.transform.position.x, transform.GetChild(1).transform.position.y, transform.GetChild(1).transform.position.z);
		}
	}

}
