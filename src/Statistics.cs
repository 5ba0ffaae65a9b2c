/*
 * Fills the statistics screen with single-run and lifetime values from Achievements and Stats. It
 * also manages the ranking button: the static isRLoading flag swaps in an alternate button while a
 * ranking request is open. Hiding, losing focus or resuming clears that state again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Statistics : Section
{
	public Text version;
	public static bool isRLoading = false;
	private Transform ranking_button;

	public override void Show ()
	{
		base.Show ();
		Refresh ();
		version.text = "v" + Application.version;
		AnalyticsSS.DoEvent ("firststats");
	}

	public static int Notifications ()
	{
		return 0;
	}
	
	public override void Hide ()
	{
		// Cleared before hiding, so the next Show displays the normal ranking button.
		isRLoading = false;
		base.Hide ();
	}

	void OnApplicationFocus (bool _focusStatus)
	{
		// Losing focus, or resuming from pause (pauseStatus false), dismisses the ranking and
		// refreshes the buttons.
		if (!_focusStatus) {
			Ranking.Dismiss ();
			Refresh ();
		}
	}

	void OnApplicationPause (bool pauseStatus)
	{
		if (!pauseStatus) {
			Ranking.Dismiss ();
			Refresh ();
		}
	}
	
	public void GoRanking (bool _mode)
	{
		if (!isRLoading) {
			isRLoading = true;
		}
		StoreGeneral.instance.GoRanking ();
		Refresh ();
	}

	public void Refresh ()
	{
		transform.Find ("single/vl1").GetComponent<Text> ().text = Achievements.GetValue (MissionManagement.Values.Points).ToString ();
		transform.Find ("single/vl2").GetComponent<Text> ().text = Achievements.GetValue (MissionManagement.Values.Points,MissionManagement.Specific.NoSavemes).ToString ();
		transform.Find ("single/vl3").GetComponent<Text> ().text = Mathf.FloorToInt (Achievements.GetValue (MissionManagement.Values.Metros)) + "m";
		transform.Find ("single/vl4").GetComponent<Text> ().text = Achievements.GetValue (MissionManagement.Values.OpenPortal).ToString ();
		transform.Find ("single/vl5").GetComponent<Text> ().text = Achievements.GetValue (MissionManagement.Values.Souls).ToString ();
		transform.Find ("lifetime/vl1").GetComponent<Text> ().text = Achievements.GetValue (MissionManagement.Values.LifetimeGames).ToString ();
		transform.Find ("lifetime/vl2").GetComponent<Text> ().text = Achievements.GetValue (MissionManagement.Values.LifetimeMetros).ToString ();
		transform.Find ("lifetime/vl3").GetComponent<Text> ().text = Achievements.GetValue (MissionManagement.Values.LifetimeSouls).ToString ();
		transform.Find ("lifetime/vl4").GetComponent<Text> ().text = Achievements.GetValue (MissionManagement.Values.LifetimeFeathers).ToString ();
		transform.Find ("lifetime/vl5").GetComponent<Text> ().text = Stats.averageMetros.ToString ("0") + "m";
		// Exactly one of the two ranking buttons is active, chosen by isRLoading.
		transform.Find ("ranking_button").gameObject.SetActive (!isRLoading);
		transform.Find ("ranking_button1").gameObject.SetActive (isRLoading);
	}

	public void Share ()
	{
		Audio.instance.Play (Audio.Clips.Button);
		SocialSins.instance.StatsPic (false, gameObject);
	}
	
	public void DoneShare ()
	{
	}

	public void Update ()
	{
		if (ranking_button == null) {
			ranking_button = transform.Find ("ranking_button");
		}
		// PingPong of twice the elapsed time sweeps 0 to 1 in half a second and back in the next
		// half. The scale therefore pulses between 0.9 and 1.1 once per second.
		ranking_button.localScale = Vector3.one * Mathf.Lerp (0.9f, 1.1f, Mathf.PingPong (Time.timeSinceLevelLoad * 2, 1f));
	}
}
