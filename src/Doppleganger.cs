/*
 * Draws a mirrored copy of the player on the opposite side of the play area. Each LateUpdate
 * copies the player's current sprite and places this object 2 × Control.limit away from the
 * player, toward the other side. It then turns the object to face away from the main camera, and
 * hides the sprite while Control.dead is set.
 */
using UnityEngine;

public class Doppleganger : MonoBehaviour {

	public static Doppleganger instance;
	private SpriteRenderer m_renderer;
	/// <summary>
	/// Lazily fetches the SpriteRenderer on the "graph" child. The setter does nothing.
	/// </summary>
	private SpriteRenderer renderer{
		get{
			if(m_renderer == null){
				m_renderer = transform.Find("graph").GetComponent<SpriteRenderer>();
			}
			return m_renderer;
		}
		set{}
	}

	void Awake () {
		instance = this;
	}

	void LateUpdate () {
		if (Control.instance == null || Control.instance.player == null) {
			return;
		}
		if (renderer.sprite != Control.instance.graph.GetComponent<SpriteRenderer> ().sprite) {
			renderer.sprite = Control.instance.graph.GetComponent<SpriteRenderer> ().sprite;
		}
		// Example with player x = -1 and limit 3: x < 0 picks +1, giving x = -1 + 6 = 5.
		transform.position = Control.instance.player.transform.position + Vector3.right * Control.limit * 2f * (Control.instance.player.transform.position.x < 0f ? 1f : -1f);
		transform.rotation = Quaternion.LookRotation (transform.position - Camera.main.transform.position);
		if (renderer.enabled != !Control.dead) {
			renderer.enabled = !Control.dead;
		}
	}
}
