/*
 * Bobs the object vertically along an animation curve for two seconds after each enable, and
 * restores the original position on disable.
 */
using UnityEngine;

public class PescaFX : MonoBehaviour
{
	private void OnEnable()
	{
		this.posy = base.transform.position.y;
		this.posx = base.transform.position.x;
		this.t = maxt;
	}

	private void OnDisable()
	{
		base.transform.position = new Vector3(this.posx, this.posy, base.transform.position.z);
	}

	private void Update()
	{
		bool forward = true;
		if (StoreGeneral.instance.m_results != null && StoreGeneral.instance.results_C.isActiveAndEnabled)
		{
			forward = !StoreGeneral.instance.results_C.showMissions;
		}
		// While the results screen is showing missions, the curve runs backward at double speed,
		// with t clamped at 2, so the offset returns to the curve's start value.
		if (this.t > 0f && forward)
		{
			float y = this.curve.Evaluate(maxt - this.t);
			this.t -= Time.deltaTime;
			base.transform.position = new Vector3(this.posx, this.posy + y, base.transform.position.z);
		}
		else if (!forward)
		{
			float y = this.curve.Evaluate(maxt - this.t);
			this.t = Mathf.Clamp(this.t + Time.deltaTime * 2f, 0f, maxt);
			base.transform.position = new Vector3(this.posx, this.posy + y, base.transform.position.z);
		}
	}

	public AnimationCurve curve;

	private float t;

	private float posy;

	private float posx;

	private const float maxt = 2f;
}
