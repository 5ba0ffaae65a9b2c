/*
 * Row for one pet. Poblate sets the name, takes the icon from the parent PetList and picks colours
 * by availability. Each Update then shows a collect button when a reward is ready, or a countdown
 * to it otherwise, and hides both for unavailable pets.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PetLabel : MonoBehaviour
{
	public void Collect()
	{
		PetStats.Collect(this.index);
	}

	public void Poblate(int _index)
	{
		this.index = _index;
		this.available = PetStats.PetAvailable(this.index);
		base.transform.Find("name").GetComponent<Text>().text = PetStats.GetName(this.index).ToUpper();
		base.transform.Find("avatar").GetComponent<Image>().sprite = base.transform.parent.GetComponent<PetList>().icons[this.index];
		// An unavailable pet's icon is shown as a black silhouette.
		base.transform.Find("avatar").GetComponent<Image>().color = ((!this.available) ? Color.black : Color.white);
		base.transform.Find("avatar_back").GetComponent<Image>().sprite = ((!this.available) ? this.disabled : this.enabled);
	}

	private void Start()
	{
		this.collect = base.transform.Find("collect").gameObject;
		this.counter = base.transform.Find("temp").gameObject;
	}

	public void Update()
	{
		if (PetStats.PetAvailable(this.index))
		{
			if (PetStats.CollectAvailable(this.index))
			{
				this.collect.SetActive(true);
			}
			else
			{
				this.collect.SetActive(false);
				base.transform.Find("temp/text").GetComponent<Text>().text = this.GetCounter();
				this.counter.SetActive(true);
			}
		}
		else
		{
			this.collect.SetActive(false);
			this.counter.SetActive(false);
		}
	}

	private string GetCounter()
	{
		string result = "???";
		int seconds = PetStats.NowSeconds();
		int remaining = seconds - PetStats.GetPetTime(this.index);
		// Time left is the reward time minus the time elapsed since the pet's stored time. A
		// reward of 7200 with 3000 elapsed gives 4200, shown as 01:10:00. A negative result shows
		// "???".
		remaining = PetStats.GetRewardTime(this.index) - remaining;
		if (remaining >= 0)
		{
			result = (remaining / 3600).ToString("00") + ":";
			result += (remaining / 60 % 60).ToString("00") + ":";
			result += (remaining % 60).ToString("00");
		}
		return result;
	}

	public Sprite enabled;

	public Sprite disabled;

	public static int selected = 0;

	private int index;

	private bool available;

	private GameObject collect;

	private GameObject counter;
}
