/*
 * Drives the options screen. The music, sound, smooth and language toggles write to Options and
 * save at once. Refresh repaints each checkbox and relocalizes the labels after every change.
 * Tapping the version label switches it to a longer diagnostic string built by ControlString and
 * counts down Options.sCount. Hide saves Options again and resets the title color that Check sets.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsSection : Section
{
	public Color onColor; 
	public Color offColor;
	public Text title;
	public Text version;
	public GameObject restore;
	bool onVersion;

	public override void Show ()
	{
		base.Show ();
		// Each time the screen opens, the version label goes back to the short "v" form.
		onVersion = false;
        StoreGeneral.instance.general.Show ();
		Refresh ();
		AnalyticsSS.DoEvent ("firstoptions");
		if (restore.activeSelf) {
			restore.SetActive (false);
		}
	}

	public void Restore ()
	{
		Purchases.Restore ();
	}

	public void TapVersion ()
	{
		// Each tap decrements Options.sCount. Reaching exactly 0 reloads the interstitial. From
		// -10 or below, the counter jumps back to 10, so the 0 crossing can happen again after
		// more taps.
		onVersion = true;
		Refresh ();
		Options.sCount --;
		if (Options.sCount == 0) {
			Publi.ReloadInterstitial ();
		}
		if (Options.sCount <= -10) {
			Options.sCount = 10;
		}
	}

	/// <summary>
	/// The title is colored by which identifier is found: green for Ranking.id, yellow for
	/// SaveCentral.currentID as a fallback, and red with "not connected" when both are empty.
	/// </summary>
	public void Check ()
	{
		string idTxt = Ranking.id;
		Color c = Color.green;
		if (string.IsNullOrEmpty (idTxt)) {
			idTxt = SaveCentral.currentID;
			c = Color.yellow;
		}
		if (string.IsNullOrEmpty (idTxt)) {
			idTxt = "not connected";
			c = Color.red;
		}
		title.text = idTxt;
		title.color = c;
	}

	public void Rate ()
	{
		Audio.instance.Play (Audio.Clips.Button);
		RateMePopup.fromOptions = true;
		StoreGeneral.instance.rateme_C.Show ();
	}

	public static int Notifications ()
	{
		return 0;
	}

	/// <summary>
	/// Each toggle row shows its title in onColor and its check image only while its option is
	/// true. The language rows "l0" up to maxLanguages-1 light only the row matching
	/// Options.language.
	/// </summary>
	private void Refresh ()
	{
		version.text = onVersion ? ControlString () : "v" + Application.version;
		transform.Find ("music/title").GetComponent<Text> ().color = Options.music ? onColor : offColor;
		transform.Find ("music/check").GetComponent<Image> ().enabled = Options.music;
		transform.Find ("sound/title").GetComponent<Text> ().color = Options.sound ? onColor : offColor;
		transform.Find ("sound/check").GetComponent<Image> ().enabled = Options.sound;
		transform.Find ("softmode/title").GetComponent<Text> ().color = Options.smooth ? onColor : offColor;
		transform.Find ("softmode/check").GetComponent<Image> ().enabled = Options.smooth;
		for (int i = 0; i < Options.maxLanguages; i++) {
			transform.Find ("l" + i + "/title").GetComponent<Text> ().color = i == Options.language ? onColor : offColor;
			transform.Find ("l" + i + "/check").GetComponent<Image> ().enabled = i == Options.language;
		}

		// ALSO REFRESH TEXT
		transform.Find ("title").GetComponent<LocalizedText> ().Refresh ();
		transform.Find ("music/title").GetComponent<LocalizedText> ().Refresh ();
		transform.Find ("sound/title").GetComponent<LocalizedText> ().Refresh ();
		transform.Find ("privacy/title").GetComponent<LocalizedText> ().Refresh ();
		transform.Find ("softmode/title").GetComponent<LocalizedText> ().Refresh ();
		transform.Find ("languages_title").GetComponent<LocalizedText> ().Refresh ();
		transform.Find ("credits_button/text").GetComponent<LocalizedText> ().Refresh ();
		transform.Find ("rate_button/text").GetComponent<LocalizedText> ().Refresh ();
		transform.Find ("privacy/temp/text").GetComponent<LocalizedText> ().Refresh ();

		transform.Find ("container/restore/restore/title").GetComponent<LocalizedText> ().Refresh ();
		transform.Find ("container/restore/restore/temp/text").GetComponent<LocalizedText> ().Refresh ();

	}
	
	public override void Hide ()
	{
		base.Hide ();
		Options.Save ();
		title.color = Color.white;
	}

	public void SensitivityChange (float _test)
	{
		Options.sensitivity = _test;
	}

	public void Privacy ()
	{
		Application.OpenURL ("http://studio.example/privacy/index.html");
	}

	public void SetLanguage (int _index)
	{
		Audio.instance.Play (Audio.Clips.Button);
		Options.language = _index;
		Options.Save ();
		// Localization is reinitialized before Refresh, so the LocalizedText refreshes read the
		// new language.
		Localization.Initialize ();
		Refresh ();
	}

	public override void Back ()
	{
		base.Back ();
		LocalizedText.RefreshAll ();
	}

	public void Credits ()
	{
		Hide ();
		LocalizedText.RefreshAll ();
		StoreGeneral.instance.credits_C.Show ();
	}

	private string ControlString ()
	{
		// A capital "V" marks that sCount has dropped to 0 or below. Any empty identifier is shown
		// as question marks.
		string label = (Options.sCount <= 0 ? "V" : "v") + Application.version + " | ";

		if (string.IsNullOrEmpty (Octahedron.id.content)) {
			label += "??\n";
		} else {
			label += Octahedron.id.content + "\n";
		}

		// When Ranking.id and gc_id differ, both get a line, Ranking.id first. When they match,
		// gc_id is printed once. For example, "a" and "b" give two lines, while "a" and "a" give
		// one.
		if (Ranking.id != Octahedron.gc_id.content) {
			if (string.IsNullOrEmpty (Ranking.id)) {
				label += "???\n";
			} else {
				label += Ranking.id + "\n";
			}
			if (string.IsNullOrEmpty (Octahedron.gc_id.content)) {
				label += "???\n";
			} else {
				label += Octahedron.gc_id.content + "\n";
			}
		} else {
			if (string.IsNullOrEmpty (Octahedron.gc_id.content)) {
				label += "???\n";
			} else {
				label += Octahedron.gc_id.content + "\n";
			}
		}
		return label;
	}

	public void ToggleMusic ()
	{
		Audio.instance.Play (Audio.Clips.Button);
		Options.music = !Options.music;
		Options.Save ();
		Refresh ();
		// The menu loop is always stopped first, so turning music on restarts it from a single
		// loop instead of stacking another one.
		Audio.instance.StopLoop (Audio.Clips.Menu);
		if (Options.music) {
			Audio.instance.StartLoop (Audio.Clips.Menu, 1f, 0, false, false, true);
		}
		if (!Options.music) {
			AnalyticsSS.DoEvent ("firstnomusic");
		}
	}

	public void ToggleMode ()
	{
		int _num = (int)Control.scheme;
		// Cycles through scheme values 0 to 3, so 3 wraps to 0. The choice is stored in
		// PlayerPrefs directly rather than through Options.Save.
		_num = (_num + 1) % 4;
		Control.scheme = (Control.Scheme)_num;
		transform.Find ("mode_button/text").GetComponent<Text> ().text = Control.scheme.ToString ();
		PlayerPrefs.SetInt ("scheme", (int)Control.scheme);
	}

	public void ToggleSound ()
	{
		Audio.instance.Play (Audio.Clips.Button);
		Options.sound = !Options.sound;
		Options.Save ();
		Refresh ();
		if (!Options.sound) {
			AnalyticsSS.DoEvent ("firstnosfx");
		}
	}

	public void ToggleSmooth ()
	{
		Audio.instance.Play (Audio.Clips.Button);
        Options.smooth = !Options.smooth;
		Options.Save ();
        // Localization is reinitialized here as well as in SetLanguage, so the smooth setting goes
        // through the same text reload before Refresh.
        Localization.Initialize ();
        Refresh ();
		if (Options.smooth) {
			AnalyticsSS.DoEvent ("firstsmooth");
		}
	}
}
