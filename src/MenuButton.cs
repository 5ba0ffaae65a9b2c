/*
 * Menu button bound to one section type. A click plays the button sound, hides the current section
 * and shows the mapped one. Refresh runs on Start and on every LateUpdate to update a badge from
 * that section's notification count. Every started button is appended to the static menuButtons
 * list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuButton : MonoBehaviour
{
	private void Start()
	{
		// Whichever button starts first creates the shared list.
		if (MenuButton.menuButtons == null)
		{
			MenuButton.menuButtons = new List<MenuButton>();
		}
		MenuButton.menuButtons.Add(this);
		this.Refresh();
	}

	public void LateUpdate()
	{
		this.Refresh();
	}

	public void Click()
	{
		Audio.instance.Play(Audio.Clips.Button, 1f, 0f);
		Section section = this.GetSection();
		// Clicking the button of the section already on screen does nothing.
		if (section != null && !section.isActiveAndEnabled)
		{
			StoreGeneral.instance.currentSection.Hide();
			section.Show();
		}
	}

	/// <summary>
	/// Section types with no case here return null, and Click then ignores the press.
	/// </summary>
	private Section GetSection()
	{
		Section result = null;
		switch (this.section)
		{
		case Section.SectionType.Meemos:
			result = StoreGeneral.instance.meemos_C;
			break;
		case Section.SectionType.Options:
			result = StoreGeneral.instance.options_C;
			break;
		case Section.SectionType.Pinata:
			result = StoreGeneral.instance.pinata_C;
			break;
		case Section.SectionType.Stats:
			result = StoreGeneral.instance.stats_C;
			break;
		case Section.SectionType.Upgrades:
			result = StoreGeneral.instance.upgrades_C;
			break;
		case Section.SectionType.Powerups:
			result = StoreGeneral.instance.powerups_C;
			break;
		case Section.SectionType.Store:
			result = StoreGeneral.instance.store_C;
			break;
		case Section.SectionType.Challenges:
			result = StoreGeneral.instance.missions_C;
			break;
		case Section.SectionType.Social:
			result = StoreGeneral.instance.social_C;
			break;
		}
		return result;
	}

	/// <summary>
	/// Pinata, Store, Challenges and Social, like any other unlisted type, report 0, so their badge
	/// stays hidden.
	/// </summary>
	private int GetNotifications()
	{
		int result = 0;
		switch (this.section)
		{
		case Section.SectionType.Meemos:
			result = PetSection.Notifications();
			break;
		case Section.SectionType.Options:
			result = OptionsSection.Notifications();
			break;
		case Section.SectionType.Stats:
			result = Statistics.Notifications();
			break;
		case Section.SectionType.Upgrades:
			result = UpgradeSection.Notifications();
			break;
		case Section.SectionType.Powerups:
			result = PowerupsSection.Notifications();
			break;
		}
		return result;
	}

	/// <summary>
	/// Zero hides the badge. A positive count shows the number, or "!" when notificationGeneric is
	/// set, so 3 with notificationGeneric false shows "3". A negative count always shows "!".
	/// </summary>
	private void Refresh()
	{
		if (this.showNotification)
		{
			int notifications = this.GetNotifications();
			base.transform.Find("notification").GetComponent<Image>().enabled = (notifications != 0);
			base.transform.Find("notification/text").GetComponent<Text>().enabled = (notifications != 0);
			if (notifications > 0)
			{
				base.transform.Find("notification/text").GetComponent<Text>().text = ((!this.notificationGeneric) ? notifications.ToString() : "!");
			}
			if (notifications < 0)
			{
				base.transform.Find("notification/text").GetComponent<Text>().text = "!";
			}
		}
	}

	public Section.SectionType section;

	/// <summary>
	/// When false, Refresh leaves the badge objects untouched.
	/// </summary>
	public bool showNotification = true;

	public bool notificationGeneric;

	public static List<MenuButton> menuButtons;
}
