/*
 * Row widget for one mission with two independent per-frame animations in Update, both paused
 * while the store's fade image is enabled. DoEnter slides the row in from x = -621 after a delay.
 * DoAnimation starts from the last recorded progress and grows the bar to the current one, blinks
 * the check and plays a sound for completed missions, then slides completed rows out and
 * deactivates them. Poblate must run first, because it sets the mission and captures the full bar
 * width. CancelAnim and CancelEnter jump straight to each animation's end state.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionLabel : MonoBehaviour
{
	public void DoAnimation(float _goTime)
	{
		this.sound = false;
		this.animate = true;
		this.animationTime = 0f;
		this.goTime = _goTime;
		if (this.bar != null && this.m != null)
		{
			// Starting from the previous progress lets the first phase animate the gain up to the
			// current progress.
			this.bar.offsetMax = new Vector2(Mathf.Lerp(0f, this.barSize, this.m.GetLastProgress()), 0f);
		}
		this.check.enabled = false;
	}

	public void CancelAnim()
	{
		this.bar.offsetMax = new Vector2(Mathf.Lerp(0f, this.barSize, this.m.GetProgress()), 0f);
		base.gameObject.SetActive(!this.m.completed);
		this.animate = false;
	}

	public void CancelEnter()
	{
		Vector2 localPosition = base.GetComponent<RectTransform>().localPosition;
		localPosition.x = 0f;
		base.GetComponent<RectTransform>().localPosition = localPosition;
		this.enter = false;
	}

	private void Update()
	{
		if (this.enter && !StoreGeneral.instance.transform.Find("fade").GetComponent<Image>().enabled)
		{
			if (this.enterAnimCD > 0f)
			{
				this.enterAnimCD -= Time.deltaTime;
			}
			else
			{
				this.enterTime -= Time.deltaTime;
				// enterTime starts at 0, so the 0.5 s slide begins on the first frame after the
				// delay.
				if (this.enterTime < 0f && this.enterAnim <= 0f)
				{
					this.enterAnim = enterAnimationMax;
				}
				if (this.enterAnim > 0f)
				{
					this.enterAnim -= Time.deltaTime;
					Vector2 localPosition = base.GetComponent<RectTransform>().localPosition;
					localPosition.x = Mathf.Lerp(-621f, -0f, Mathf.SmoothStep(0f, 1f, 1f - this.enterAnim / enterAnimationMax));
					base.GetComponent<RectTransform>().localPosition = localPosition;
					if (this.enterAnim < 0f)
					{
						this.enter = false;
					}
				}
			}
		}
		if (this.animate && !StoreGeneral.instance.transform.Find("fade").GetComponent<Image>().enabled)
		{
			// These are fractions of animationMax: bar growth runs to 0.15 (0.375 s), check
			// blinking runs to 0.5 (1.25 s), then the slide-out takes 0.1 (0.25 s).
			float[] phases = new float[] { 0.15f, 0.35f, 0.1f };
			float progress = this.animationTime / animationMax;
			if (progress < phases[0])
			{
				float t = progress / phases[0];
				// Each frame lerps from the bar's present width, so the bar eases toward the
				// target instead of following a fixed path.
				this.bar.offsetMax = Vector2.Lerp(this.bar.offsetMax, new Vector2(Mathf.Lerp(0f, this.barSize, this.m.GetProgress()), 0f), Mathf.SmoothStep(0f, 1f, t));
				this.animationTime += Time.deltaTime;
			}
			else if (progress < phases[1] + phases[0])
			{
				if (this.m.completed)
				{
					if (!this.sound)
					{
						Audio.instance.Play(Audio.Clips.Mission, 1f, 0f);
						this.sound = true;
					}
					// The check toggles every 0.25 s, giving a 0.5 s blink period.
					this.check.enabled = (Time.timeSinceLevelLoad % 0.5f < 0.25f);
				}
				this.animationTime += Time.deltaTime;
			}
			else
			{
				this.check.enabled = this.m.completed;
				// animationTime stays frozen while goTime counts down, so the rest of the run is
				// delayed by goTime seconds.
				if (this.goTime > 0f)
				{
					this.goTime -= Time.deltaTime;
				}
				else
				{
					// For example at progress = 0.55 the slide-out is (0.55 - 0.5) / 0.1 = 0.5 of the
					// way.
					float slideOut = (progress - (phases[0] + phases[1])) / phases[2];
					if (this.m.completed)
					{
						Vector2 localPosition = base.GetComponent<RectTransform>().localPosition;
						// SmoothStep clamps its result, so past 0.6 of the run the row stays at
						// -621 until animationTime passes 2.5.
						localPosition.x = Mathf.Lerp(-0f, -621f, Mathf.SmoothStep(0f, 1f, slideOut));
						base.GetComponent<RectTransform>().localPosition = localPosition;
					}
					this.animationTime += Time.deltaTime;
				}
			}
			if (this.animationTime > animationMax)
			{
				this.animate = false;
				if (this.m.completed)
				{
					base.gameObject.SetActive(false);
				}
			}
		}
	}

	public void DoEnter(float _offset)
	{
		this.enterAnimCD = _offset;
		Vector2 localPosition = base.GetComponent<RectTransform>().localPosition;
		localPosition.x = -621f;
		base.GetComponent<RectTransform>().localPosition = localPosition;
		this.enter = true;
		this.enterTime = 0f;
	}

	public void Poblate(Mission _m, bool _useVisualProgress = false)
	{
		this.sound = false;
		this.m = _m;
		// barSize starts at -1, so the bar's authored width is captured once and reused; a later
		// call would read a width that is already scaled.
		if (this.barSize < 0f)
		{
			this.barSize = this.bar.offsetMax.x;
		}
		this.check.enabled = _m.completed;
		base.transform.Find("description").GetComponent<Text>().text = _m.GetDescription();
		base.transform.Find("name").GetComponent<Text>().text = _m.GetTitle();
		float progress = 0f;
		if (_useVisualProgress)
		{
			progress = _m.GetProgressVisual();
		}
		else
		{
			progress = _m.GetProgress();
		}
		// Width scales linearly: progress 0.4 with barSize 300 gives 120.
		this.bar.offsetMax = new Vector2(progress * this.barSize, this.bar.offsetMax.y);
	}

	public void DoText()
	{
		base.transform.Find("name").GetComponent<Text>().text = this.m.GetTitle();
		base.transform.Find("description").GetComponent<Text>().text = this.m.GetDescription();
	}

	public const float animationMax = 2.5f;

	private float barSizeS = -1f;

	private const float enterAnimationMax = 0.5f;

	private bool animate = false;

	private float animationTime = 0f;

	private Mission m;

	private float goTime = 0f;

	private bool sound = false;

	private float barSize = -1f;

	public RectTransform bar;

	public Image check;

	private bool enter = false;

	private float enterTime = 0f;

	private float enterAnim = 0f;

	private float enterAnimCD = 0f;
}
