using UnityEngine;

public class PescaFX : MonoBehaviour
{
	private void OnEnable()
	{
		this.pos = base.transform.position.y;
		this.posx = base.transform.position.x;
		this.t = 2f;
	}

	private void OnDisable()
	{
		base.transform.position = new Vector3(this.posx, this.pos, base.transform.position.z);
	}

	private void Update()
	{
		bool flag = true;
		// While the results screen shows missions, the motion runs backwards at double speed,
		// clamped to 0-2 s.
		if (StoreGeneral.instance.m_results != null && StoreGeneral.instance.results_C.isActiveAndEnabled)
		{
			flag = !StoreGeneral.instance.results_C.showMissions;
		}
		if (this.t > 0f && flag)
		{
			// The curve is sampled over 0-2 s of elapsed time.
			float y = this.curve.Evaluate(2f - this.t);
			this.t -= Time.deltaTime;
			base.transform.position = new Vector3(this.posx, this.pos + y, base.transform.position.z);
		}
		else if (!flag)
		{
			float y2 = this.curve.Evaluate(2f - this.t);
			this.t = Mathf.Clamp(this.t + Time.deltaTime * 2f, 0f, 2f);
			base.transform.position = new Vector3(this.posx, this.pos + y2, base.transform.position.z);
		}
	}

	public AnimationCurve curve;

	private float t;

	private float pos;

	private float posx;

	private const float maxt = 2f;
}
