/*
 * Builds a confirmation popup for the last purchase. The static lastPurchased chooses the icon and
 * the text. Values 2, 4 and 5 are store items, and any other value is treated as a character whose
 * skill is shown. Callers must set lastPurchased before calling Show.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetItemPopup : Section
{
	/// <summary>
	/// Indexes both the item mapping below and home.textColorsClear, so it must be a valid index
	/// into that color array when Show runs.
	/// </summary>
	public static int lastPurchased = -1;
	public Sprite[] itemsIcon;
	public Sprite[] skillsIcon;
	Transform shine;

	public override void Show ()
	{
		bool isSkill = false;
		int stringIndex = -1;
		string msg = string.Empty;
		int imageIndex = -1;

		// Item purchases map to itemsIcon slots 0, 1 and 2 and to fixed localized string IDs. Any
		// other value takes the skill branch.
		if (lastPurchased == 2) {
			imageIndex = 0;
			stringIndex = 114;
		} else if (lastPurchased == 4) {
			imageIndex = 1;
			stringIndex = 113;
		} else if (lastPurchased == 5) {
			imageIndex = 2;
			stringIndex = 115;
		} else {
			isSkill = true;
			// Skills.CharacterSkill returns a skill index, which is used both as the skillsIcon
			// index and as the Skills.Skill to look up.
			imageIndex = Skills.CharacterSkill (lastPurchased);
			msg = Skills.GetInfo ((Skills.Skill)imageIndex, false).title;
		}
		base.Show ();
		if (!isSkill) {
			string t = Localization.GetText (358);
			string t2 = Localization.GetText (stringIndex);
			Color c = StoreGeneral.instance.home.textColorsClear [lastPurchased];
			// The item name is wrapped in a rich-text color tag and then put in place of "{0}" in
			// the localized template. For example, a name "X" in red becomes
			// "<color=#...>X</color>" inside the sentence.
			t2 = "<color=#" + Home.RGBToHex (c) + ">" + t2 + "</color>";
			t = t.Replace ("{0}", t2);
			msg = t;
			transform.Find ("avatar").GetComponent<Image> ().sprite = itemsIcon [imageIndex];
			transform.Find ("description2").GetComponent<Text> ().text = Localization.GetText (359);
		} else {
			string t = Localization.GetText (370);
			string t2 = msg;
			Color c = StoreGeneral.instance.home.textColorsClear [lastPurchased];
			t2 = "<color=#" + Home.RGBToHex (c) + ">" + t2 + "</color>";
			t = t.Replace ("{0}", t2);
			msg = t;
			transform.Find ("avatar").GetComponent<Image> ().sprite = skillsIcon [imageIndex];
			transform.Find ("description2").GetComponent<Text> ().text = Localization.GetText (371);
		}
		transform.Find ("description").GetComponent<Text> ().text = msg;
	}

	void Update ()
	{
		if (shine == null) {
			shine = transform.Find ("shine");
		}
		shine.Rotate (new Vector3 (0, 0, Time.deltaTime * 15));
	}

	public void Continue ()
	{
		Audio.instance.Play (Audio.Clips.Button);
		Hide ();
	}
}
