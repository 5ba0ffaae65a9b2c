/*
 * Store section that shows the general panel while open. On hide it hides the panel only if the
 * panel was hidden before Show. It also refreshes the store list and offers purchase restore.
 */
using UnityEngine;

public class StoreSection : Section {
	bool wasGeneral;
	public override void Show(){
		wasGeneral = StoreGeneral.instance.general.gameObject.activeSelf;
		StoreGeneral.instance.general.Show();
		if(StoreList.instance != null) StoreList.instance.Refresh();

		base.Show();
	}

	public override void Hide(){
		if(!wasGeneral) StoreGeneral.instance.general.Hide();
		base.Hide();
	}

	public void Restore(){
		Purchases.Restore();
	}
}
