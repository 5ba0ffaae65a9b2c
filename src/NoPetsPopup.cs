/*
 * Popup whose Show only activates it. Open hides it and the home screen and shows the pinata
 * section; Later only closes it.
 */
using UnityEngine;

public class NoPetsPopup : Section
{
	public override void Show()
	{
		base.gameObject.SetActive(true);
	}

	public void Open()
	{
		base.Hide();
		StoreGeneral.instance.home.Hide();
		StoreGeneral.instance.pinata_C.Show();
		Audio.instance.Play(Audio.Clips.Button, 1f, 0f);
	}

	public void Later()
	{
		Audio.instance.Play(Audio.Clips.Button, 1f, 0f);
		base.Hide();
	}
}
