/*
 * Decorative scenery that scrolls down at a randomised speed and drifts sideways, and freezes
 * while the player is dead. Each enable draws one random value within 0.5 of the previous prop's
 * value. Speed, scale and sorting order all come from that value, so consecutive props stay
 * similar. Unless fullwidth or fullSet is set, props alternate between the two edges through a
 * shared static flag.
 */
using UnityEngine;

public class Prop : Entity {
	private const float propSpeed = 2f;

	public Vector2 speedVar = Vector2.one;
	private float speedSel = 1f;
	public Vector2 hSpeedVar = Vector2.zero;
	private float hSpeed;
	public float minAngle;
	public float maxAngle;
	public float minScale;
	public float maxScale;
	public bool fullSet;
	public bool vertical;
	public bool fullwidth;
	public bool spCloud;

	public Color colorVar1 = Color.white;
	public Color colorVar2 = Color.white;
	public Vector2 alphaVar = Vector2.one; 

	static bool side = false;
	static float lastRan = 0f;

	#region implemented abstract members of Entity

	public override void OnEnablet ()
	{
		base.OnEnablet ();
		
		ExtendFinal(-12f);

		float ran = Random.value;
		
		// Rerolls until within 0.5 of lastRan; after 0.9, any value from 0.4 to 1 is kept.
		while (Mathf.Abs(ran - lastRan) > 0.5f)
		{
			ran = Random.value;
			
		}

		lastRan = ran;

		speedSel = Mathf.Lerp(speedVar.x, speedVar.y, ran);

		var _side = side;
		if (!fullwidth && !fullSet) side = !side;

		transform.rotation = Quaternion.Euler(0f, 0f, Random.Range(minAngle,maxAngle));
		// Props on the right side get a mirrored x scale. fullwidth multiplies by aspect over
		// 0.5625 (9/16), so a 9:16 screen gives 1.
		transform.localScale = new Vector3(_side ? -1f : 1f, vertical ? ((Random.value > 0.5f) ? 1f : -1f) : 1f, 1f) * Mathf.Lerp(minScale,maxScale, ran) * (fullwidth ? Camera.main.aspect/(0.5625f) : 1f);

		if (spCloud)
		{
			// Cloud props take the side mirror on y and the optional random flip on x.
			transform.localScale = new Vector3(vertical ? ((Random.value > 0.5f) ? 1f : -1f) : 1f, _side ? -1f : 1f, 1f) * Mathf.Lerp(minScale,maxScale, ran) * (fullwidth ? Camera.main.aspect/(0.5625f) : 1f);
		}

		transform.position = new Vector3((_side ? 1f : -1f) * Control.limit, transform.position.y, 0);

		if(fullSet) transform.position = new Vector3(Random.Range(-1f,1f) * Control.limit, transform.position.y, 0);

		// Horizontal drift points away from the spawn edge.
		hSpeed = Random.Range(hSpeedVar.x, hSpeedVar.y) * (_side ? -1f : 1f);

		Color c = Color.Lerp(colorVar1, colorVar2, Random.value);

		GetComponent<SpriteRenderer>().color = new Color(c.r, c.g, c.b,Random.Range(alphaVar.x, alphaVar.y));

		// Orders range from 4 to 1004; ran 0.5 gives 504.
		GetComponent<SpriteRenderer>().sortingOrder = 4 + Mathf.RoundToInt(Mathf.Lerp(0,1000,ran));
	}

	public override Vector3 MoveUpdate (float _delta, Vector3 _base)
	{
		if (Control.dead){
			return transform.position;
		}

		Vector3 pos = transform.position + Vector3.up * (-1f) * propSpeed * speedSel * _delta * Control.globalMult + Vector3.right * hSpeed * _delta * Control.globalMult ;

		return pos;
	}
	#endregion
}
