using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Prize wheel shown after a revive, paid or free: it stops on one of seven slots, pays it and
/// brings the player back. The Wheel skill raises the values (Skills.GetWheelPrizeValue).
/// </summary>
public class Jackpot : Section {
	enum Prize {Souls, Feathers, Wings, Magnet, Thunder}

	/// <summary>
	/// The slots of the wheel, valued 50, 3, 100, 10, 250, 10, 10 before the skill: souls for the
	/// run, feathers, or seconds of a power-up. icons holds one sprite per Prize.
	/// </summary>
	static readonly Prize[] slots = {Prize.Souls, Prize.Feathers, Prize.Souls, Prize.Wings, Prize.Souls, Prize.Magnet, Prize.Thunder};
	const float showTime = 2f;
	const float deafTime = 0.5f;	// the tap that revived does not also close it

	public Sprite[] icons;

	int slot;
	float time;

	public override void Show() {
		base.Show();
		slot = Random.Range(0, slots.Length);
		time = showTime;
		transform.Find("prize").GetComponent<Text>().text = Skills.GetWheelPrizeValue(slot).ToString();
		transform.Find("icon").GetComponent<Image>().sprite = icons[(int)slots[slot]];
		Audio.instance.Play(Audio.Clips.Jackpot);
	}

	void Update() {
		time -= Time.deltaTime;
		bool tap = time < showTime - deafTime && (Input.GetButtonDown("Fire1") || Input.GetButtonDown("Fire3"));
		if(time <= 0f || tap) {
			Collect();
		}
	}

	void Collect() {
		int value = Skills.GetWheelPrizeValue(slot);
		Hide();
		Control.instance.Revive();

		switch(slots[slot]) {
		case Prize.Souls:
			Control.instance.total += value;
			break;
		case Prize.Feathers:
			Stats.AddFeathers(value);
			break;
		case Prize.Wings:
			Control.instance.PickWings(value);
			break;
		case Prize.Magnet:
			Control.instance.PickMagnet(value);
			break;
		case Prize.Thunder:
			Thunder.instance.Activate(value);
			break;
		}
	}
}
