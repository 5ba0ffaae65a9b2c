using UnityEngine;

/// <summary>
/// Obstacle of the loading minigame: a wall with an opening, moved left by MeemoFlap while a round
/// runs. Its y is the centre of the opening; the top and bottom parts are its children. It shares
/// its parent's space with Meemo, and touching Meemo ends the round.
/// </summary>
public class Firewall : MonoBehaviour {

	// Layout, in the parent's local units. The gap step g (2..7) puts the opening's centre at
	// g * gapStep + gapOffset, from -0.5 to 4.5, inside Meemo's range of -3..6.
	const float startX = 4.3f;
	const float speed = 3f;
	const float gapStep = 1f;
	const float gapOffset = -2.5f;
	const float opening = 3f;
	const float halfWidth = 0.5f;
	const float meemoRadius = 0.35f;

	bool activated = false;

	void Awake(){
		// Pooled at start without a Deactivate call, so one placed visible in the scene hides
		// itself.
		if(!activated){
			Deactivate();
		}
	}

	public void Activate(int _gap){
		activated = true;
		transform.localPosition = new Vector3(startX, _gap * gapStep + gapOffset, transform.localPosition.z);
		gameObject.SetActive(true);
	}

	public void GameUpdate(float _dt){
		Vector3 pos = transform.localPosition;
		pos.x -= speed * _dt;
		transform.localPosition = pos;

		Vector3 meemo = MeemoFlap.instance.meemo.transform.localPosition;
		if(Mathf.Abs(meemo.x - pos.x) < halfWidth + meemoRadius){
			if(meemo.y + meemoRadius > pos.y + opening * 0.5f || meemo.y - meemoRadius < pos.y - opening * 0.5f){
				MeemoFlap.instance.Hit();
			}
		}
	}

	public void Deactivate(){
		activated = false;
		transform.localPosition = new Vector3(startX, transform.localPosition.y, transform.localPosition.z);
		gameObject.SetActive(false);
	}
}
