/*
 * Popup promoting pet 9 after a run. Check runs a persisted countdown and shows the popup only
 * when three conditions hold: the countdown read 0, some listed points, feathers or souls mission
 * from the results is unfinished, and pet 9 is not yet available. Otherwise it goes straight to
 * the daily mission popup check. railed marks the popup as showing until Continue clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PetPiratePopup : Section
{
	public static int partis
	{
		get
		{
			if (PetPiratePopup.m_partis == null)
			{
				PetPiratePopup.m_partis = (SaveCentral.GetPref("piratepopup_partis") as PrefInt);
			}
			return PetPiratePopup.m_partis.content;
		}
		set
		{
			// The setter needs m_partis already loaded by the getter; Check reads before it
			// writes.
			PetPiratePopup.m_partis.SetValue(value, false);
		}
	}

	public static void Check()
	{
		bool worthShowing = false;
		// The value is read before the update, so the cycle 0, 5, 4, 3, 2, 1 shows the popup at
		// most once every six calls.
		int partis = PetPiratePopup.partis;
		if (PetPiratePopup.partis <= 0)
		{
			PetPiratePopup.partis = 5;
		}
		else
		{
			PetPiratePopup.partis--;
		}
		foreach (Mission mission in StoreGeneral.instance.results_C.complet)
		{
			worthShowing = (worthShowing || ((mission.type == MissionManagement.Values.Feathers || mission.type == MissionManagement.Values.Souls || mission.type == MissionManagement.Values.LifetimeSouls || mission.type == MissionManagement.Values.LifetimeFeathers || mission.type == MissionManagement.Values.Points) && !mission.completed));
		}
		worthShowing = (worthShowing && !PetStats.PetAvailable(9));
		if (worthShowing && !PetPiratePopup.shown && partis == 0)
		{
			PetPiratePopup.railed = true;
			StoreGeneral.instance.petPiratePopup_C.Show();
			PetPiratePopup.shown = true;
		}
		else
		{
			DailyMissionPopup.CheckPost();
			PetPiratePopup.shown = false;
		}
	}

	private void Update()
	{
		if (Input.GetButtonDown("Fire1") || Input.GetButtonDown("Fire3"))
		{
			this.Continue();
		}
		if (this.shine == null)
		{
			this.shine = base.transform.Find("shine");
			this.button = base.transform.Find("pet_button");
		}
		this.shine.Rotate(new Vector3(0f, 0f, Time.deltaTime * 15f));
		// Pulses the button scale between 0.9 and 1.1 once per second.
		this.button.localScale = Vector3.one * Mathf.Lerp(0.9f, 1.1f, Mathf.PingPong(Time.timeSinceLevelLoad * 2f, 1f));
	}

	public void Continue()
	{
		Audio.instance.Play(Audio.Clips.Button, 1f, 0f);
		base.Hide();
		DailyMissionPopup.CheckPost();
		PetPiratePopup.railed = false;
	}

	public void PetSection()
	{
		PetStats.announcePet = 9;
		PetStats.announcePetNew = false;
		Audio.instance.Play(Audio.Clips.Button, 1f, 0f);
		base.Hide();
		StoreGeneral.instance.meemos_C.Show();
	}

	public static bool railed;

	private static bool shown = false;

	private static PrefInt m_partis;

	private Transform shine;

	private Transform button;
}
