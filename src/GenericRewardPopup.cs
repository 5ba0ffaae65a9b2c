/*
 * Shows a reward popup for a number of stars, runes or pinatas. While it is open, any active
 * pinata object in the store is hidden, and Continue restores it. Update keeps a child named
 * "shine" spinning.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenericRewardPopup : Section
{
	public Sprite rune;
	public Sprite pinata;
	public Sprite star;
	int value;
	RewardType type;
	Transform shine;

	public enum RewardType
	{
		Stars,
		Runes,
		Pinatas,
	}

	/// <summary>
	/// Stars, and any type that is neither Runes nor Pinatas, use the star sprite.
	/// </summary>
	public void Show (int _num, RewardType _reward)
	{
		// The same check in Continue turns the object back on, so the two calls work as a pair.
		if (StoreGeneral.instance.m_pinata != null && StoreGeneral.instance.pinata_C.gameObject.activeSelf) {
			StoreGeneral.instance.pinata_C.pinata.SetActive (false);
		}
		base.Show ();
		type = _reward;
		value = _num;
		Audio.instance.Play (Audio.Clips.Prize);
		transform.Find ("prize").GetComponent<Text> ().text = value.ToString ();
		Sprite s = star;
		if (type == RewardType.Runes) {
			s = rune;
		} else if (type == RewardType.Pinatas) {
			s = pinata;
		}
		transform.Find ("avatar").GetComponent<Image> ().sprite = s;
	}

	void Update ()
	{
		if (shine == null) {
			shine = transform.Find ("shine");
		}
		// This turns 15 degrees per second, so a full turn takes 24 seconds.
		shine.Rotate (new Vector3 (0, 0, Time.deltaTime * 15));
	}

	public void Continue ()
	{
		if (StoreGeneral.instance.m_pinata != null && StoreGeneral.instance.pinata_C.gameObject.activeSelf) {
			StoreGeneral.instance.pinata_C.pinata.SetActive (true);
		}
		Audio.instance.Play (Audio.Clips.Button);
		Hide ();
	}
}
