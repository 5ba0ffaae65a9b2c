/*
 * Quit confirmation popup. Show freezes time, pauses a running game or hides an active pinata, and
 * raises the canvas order. Yes quits; No restores time, the pinata and the canvas order, then
 * hides.
 */
using UnityEngine;


public class SureClose : Section {
	float lastTime;

	public override void Show(){
		lastTime = Time.timeScale;

		Time.timeScale = 0;

		// With the language popup open, time stays frozen but this popup is not shown.
		if(StoreGeneral.instance.m_languagepopup != null && StoreGeneral.instance.languagepopup_C.gameObject.activeSelf){
			return;
		}

		if(StoreGeneral.inGame && Control.reallyStarted){
			Control.instance.PauseToggle(true);
			// The pause menu takes over, so time stays at 0 after No.
			lastTime = 0;
		} else {
			if(StoreGeneral.instance.m_pinata != null && StoreGeneral.instance.pinata_C.gameObject.activeSelf) StoreGeneral.instance.pinata_C.pinata.SetActive(false);
		}

		base.Show();
		
		StoreGeneral.instance.GetComponent<Canvas>().sortingOrder = 30;
	}

	public void Yes(){
		Time.timeScale = lastTime;
		if(StoreGeneral.instance.m_pinata != null && StoreGeneral.instance.pinata_C.gameObject.activeSelf) StoreGeneral.instance.pinata_C.pinata.SetActive(true);
		Application.Quit();
	}

	public void No(){
		Time.timeScale = lastTime;
		if(StoreGeneral.instance.m_pinata != null && StoreGeneral.instance.pinata_C.gameObject.activeSelf) StoreGeneral.instance.pinata_C.pinata.SetActive(true);
		StoreGeneral.instance.GetComponent<Canvas>().sortingOrder = 5;
		Hide();
	}
}
