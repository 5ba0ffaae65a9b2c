/*
 * Marker bar. Once it lies below the player, it spawns the destroy effect at its height, tinted
 * with the bar image's colour, then plays a sound and returns to the pool.
 */
using UnityEngine;

public class RecordBar : Entity {
	public GameObject destroy;

	#region implemented abstract members of Entity
	
	public override void OnEnablet ()
	{
		base.OnEnablet ();
		gameObject.SetActive(true);
	}
	
	public override void OnDisablet ()
	{
		base.OnDisablet ();
		gameObject.SetActive(false);
	}

	public override void GameUpdate (float _delta)
	{
		if (Control.instance.player)
		{
			if (transform.position.y < Control.instance.player.transform.position.y)
			{
				// The pooled effect is looked up by the destroy object's name and spawned at x 0,
				// rotated -90 degrees about x.
				Entity ent = EntityPool.Spawn(destroy.name, new Vector3(0,transform.position.y,0), Quaternion.Euler(-90,0,0));
				ent.GetComponent<ParticleSystem>().GetComponent<Renderer>().material.SetColor("_TintColor", transform.Find("Canvas/bar").GetComponent<UnityEngine.UI.Image>().color);
				EntityPool.Despawn(this);
				Audio.instance.Play(Audio.Clips.RecordBar, 1f, 0f);
			}
		}

	}
	#endregion
}
