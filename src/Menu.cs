/*
 * Main menu section. On Show it also shows the shared general panel, fills in the current
 * character's localized upper-case name and avatar, and sets the characters button badge from the
 * home notification count. Awake registers the static instance.
 */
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
		// The text key is one past the character index, so character 2 reads key 3; avatars needs
		// an entry for every character index.
		base.transform.Find("characterName").GetComponent<Text>().text = Localization.GetText(Menu.nameOffset + Home.character, false).ToUpper();
		base.transform.Find("character").GetComponent<Image>().sprite = this.avatars[Home.character];
		this.RefreshCharNotifications();
	}

	private void RefreshCharNotifications()
	{
		Transform charactersButton = base.transform.Find("characters_button");
		int notifications = StoreGeneral.instance.home.Notifications();
		charactersButton.Find("notification").GetComponent<Image>().enabled = (notifications > 0);
		charactersButton.Find("notification/text").GetComponent<Text>().enabled = (notifications > 0);
		if (notifications != 0)
		{
			charactersButton.Find("notification/text").GetComponent<Text>().text = "!";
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
