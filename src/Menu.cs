using System;
using UnityEngine;
using UnityEngine.UI;

public class Menu : Section
{
	private void Awake()
	{
		Menu.instance = this;
	}

	public override void Show()
	{
		StoreGeneral.instance.general.Show();
		base.Show();
		// Localization ids for character names start at 1, so the character index is shifted by
		// one before lookup.
		base.transform.Find("characterName").GetComponent<Text>().text = Localization.GetText(1 + (int)Home.character, false).ToUpper();
		base.transform.Find("character").GetComponent<Image>().sprite = this.avatars[(int)Home.character];
		this.RefreshCharNotifications();
	}

	private void RefreshCharNotifications()
	{
		Transform transform = base.transform.Find("characters_button");
		// Any pending home notification shows a bare "!" badge rather than a count.
		int num = StoreGeneral.instance.home.Notifications();
		transform.Find("notification").GetComponent<Image>().enabled = (num > 0);
		transform.Find("notification/text").GetComponent<Text>().enabled = (num > 0);
		if (num != 0)
		{
			transform.Find("notification/text").GetComponent<Text>().text = "!";
		}
	}

	public void GoHome()
	{
		StoreGeneral.instance.GoHome();
	}

	private const int nameOffset = 1;

	public static Menu instance;

	public Sprite[] avatars;
}
