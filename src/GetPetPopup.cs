using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The last step on the way to the menus (after the rate prompt): announces a pet the player just
/// got (PetStats.announcePet) with the way to see it in the pets screen, and ends at home.
/// </summary>
public class GetPetPopup : Section
{
	public static void Check()
	{
		StoreGeneral.instance.home.Show();
		if (PetStats.announcePet != -1)
		{
			StoreGeneral.instance.getPetPopup_C.Show();
		}
		else
		{
			DailyReward.Check();
		}
	}

	public override void Show()
	{
		base.Show();
		Audio.instance.Play(Audio.Clips.Prize);
		int pet = PetStats.announcePet;
		transform.Find("avatar").GetComponent<Image>().sprite = StoreGeneral.instance.pets[pet];
		transform.Find("name").GetComponent<Text>().text = PetStats.GetName(pet);
	}

	/// <summary>
	/// Declined: the pet is not announced again.
	/// </summary>
	public void Continue()
	{
		Audio.instance.Play(Audio.Clips.Button);
		PetStats.announcePet = -1;
		Hide();
		DailyReward.Check();
	}

	/// <summary>
	/// The pets screen centres the announced pet; its back button returns home.
	/// </summary>
	public void GoPetSection()
	{
		Audio.instance.Play(Audio.Clips.Button);
		Hide();
		PetSection.backHome = true;
		StoreGeneral.instance.home.Hide();
		StoreGeneral.instance.meemos_C.Show();
	}
}
