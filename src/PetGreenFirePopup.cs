/*
 * Popup offered after a death by green fire while pet 4 is not yet available. Otherwise the check
 * passes on to the pirate pet popup.
 */
using UnityEngine;

public class PetGreenFirePopup : Section 
{
	public static bool railed = false;
	public static bool diedGreenFire = false;

	static bool shown = false;

	public static void Check()
	{
		// Shown blocks the popup on the next check. Any check that does not show it resets shown,
		// and diedGreenFire is consumed either way.
		if (diedGreenFire && !shown && !PetStats.PetAvailable(4))
		{
			StoreGeneral.instance.petGreenFirePopup_C.Show();		
			// Railed marks the popup as open until Continue clears it.
			railed = true;
			shown = true;
		}
		else
		{
			PetPiratePopup.Check();
			shown = false;
		}

		diedGreenFire = false;
	}

	Transform shine = null;
	Transform button = null; 

	void Update()
	{
		if (Input.GetButtonDown("Fire1") || Input.GetButtonDown("Fire3"))
		{
			Continue();
		}

		if (shine == null)
		{
			shine = transform.Find("shine");
			button = transform.Find("pet_button");
		}

		shine.Rotate(new Vector3(0f, 0f, Time.deltaTime * 15f));
		// PingPong of twice the level time pulses the button between 0.9 and 1.1 scale once per
		// second.
		button.localScale = Vector3.one * Mathf.Lerp(.9f, 1.1f, Mathf.PingPong(Time.timeSinceLevelLoad * 2f, 1f));
	}

	public void Continue()
	{
		railed = false;
		Audio.instance.Play(Audio.Clips.Button, 1f, 0f);
		Hide();
		DailyMissionPopup.CheckPost();
	}

	public void PetSection()
	{
		PetStats.announcePet = 4;
		PetStats.announcePetNew = false;
		Audio.instance.Play(Audio.Clips.Button, 1f, 0f);
		Hide();
		StoreGeneral.instance.meemos_C.Show();
	}
}
