/*
 * Popup that shows a pinata count and spins its shine at 15 degrees per second. Continue hides the
 * popup and opens the pinata panel.
 */
using System.Security.Cryptography;
using UnityEngine;

public class WelcomePopup : Section {
	public UnityEngine.UI.Text text;
	Transform shine;

	public void Show(int _pinatas){
		text.text = _pinatas.ToString();
		Show();
	}

	void Update(){
		if(shine == null) shine = transform.Find("shine");
		shine.Rotate(new Vector3(0,0,Time.deltaTime*15));
	}

	public void Continue(){
		Hide();
		StoreGeneral.instance.pinata_C.Show(true);
	}
}
