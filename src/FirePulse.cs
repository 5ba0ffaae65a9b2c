/*
 * Makes a sprite flicker. At random intervals of 0.1 to 0.7 seconds, alpha climbs to full over
 * about half a second. Then it fades back at half that rate.
 */
using UnityEngine;

public class FirePulse : MonoBehaviour {
	float time;
	bool on;

	// Update is called once per frame
	void Update () {
		Color c = GetComponent<SpriteRenderer>().color;
		if (this.on)
		{
			c.a = Mathf.Clamp01(c.a + Time.deltaTime*2);
			if (c.a >= 1f)
			{
				on = false;
			}
		}else{
			c.a = Mathf.Clamp01(c.a - Time.deltaTime);
		}


		this.time -= Time.deltaTime;
		if (this.time <= 0f)
		{
			this.on = true;
			// The timer restarts even while a pulse is still rising, so pulses can overlap.
			this.time = Random.Range(0.1f,0.7f);
		}

		GetComponent<SpriteRenderer>().color = c;
	}
}
