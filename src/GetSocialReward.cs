/*
 * Reward popup for social sharing. Show hides the pinata, plays the prize sound and shows either
 * the rune graphic or the stars graphic. Continue hides the popup, restores the pinata and checks
 * the Facebook and Twitter achievements.
 */
using UnityEngine;

public class GetSocialReward : Section {

	private bool showingRune;

	private Transform shine_rune;
	private Transform shine_star;

	public void Show (bool _rune) {
		// Show checks activeSelf, while Continue checks isActiveAndEnabled before showing the
		// pinata again.
		if (StoreGeneral.instance.m_pinata != null && StoreGeneral.instance.pinata_C.gameObject.activeSelf) {
			StoreGeneral.instance.pinata_C.pinata.SetActive(false);
		}
		base.Show ();
		Audio.instance.Play (Audio.Clips.Prize);
		showingRune = _rune;

		transform.Find ("rune").gameObject.SetActive (_rune);
		transform.Find ("stars").gameObject.SetActive (!_rune);
		StoreGeneral.instance.veil2.SetActive (false);
	}

	private void Update () {
		// The shine transforms are found on the first Update; both then spin at 15 degrees per
		// second.
		if (shine_rune == null) {
			shine_rune = transform.Find ("rune/shine");
			shine_star = transform.Find ("stars/shine");
		}

		shine_rune.Rotate (new Vector3 (0, 0, Time.deltaTime * 15));
		shine_star.Rotate (new Vector3 (0, 0, Time.deltaTime * 15));
	}

	public void Continue () {
		Audio.instance.Play (Audio.Clips.Button);
		Hide ();
		if (StoreGeneral.instance.m_pinata != null && StoreGeneral.instance.pinata_C.isActiveAndEnabled) {
			StoreGeneral.instance.pinata_C.pinata.SetActive(true);
		}

		Achievements.CheckAnnounce(MissionManagement.Values.Facebook);
		Achievements.CheckAnnounce(MissionManagement.Values.Twitter);
	}
}
