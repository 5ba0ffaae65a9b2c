/*
 * Manages the power-up equip screen. There are up to three slots: one is always open, and two are
 * extra slots bought with souls. Refresh matches the buy and confirm buttons, lock images and slot
 * icons to BoostsStats and restarts the PowerupList. The static helpers Notifications and Parpadeo
 * let other screens report a buyable slot or an unused equip slot without an instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerupsSection : Section
{
	public static int showItem = -1;
	public static PowerupsSection instance;
	public Sprite[] icons;
	public Sprite[] avatars;
	GameObject buy1;
	GameObject buy2;
	GameObject confirm1;
	GameObject confirm2;
	public static bool firstTimeUse;

	void Awake ()
	{
		buy1 = transform.Find ("buy1_button").gameObject;
		buy2 = transform.Find ("buy2_button").gameObject;
		confirm1 = transform.Find ("confirm1_button").gameObject;
		confirm2 = transform.Find ("confirm2_button").gameObject;
		// Static instance is set in Awake, so it is only valid once this object has been awakened.
		instance = this;
	}

	void Start ()
	{
		Refresh ();
	}

	public override void Hide ()
	{
		base.Hide ();
		SaveCentral.SetInt ("showitem", -1, false);
	}

	public static int Notifications ()
	{
		// Returns -1 when an extra slot is unowned and affordable. The first slot costs 25000
		// souls and the second costs 50000.
		bool n1 = !BoostsStats.slotExtra.content && (Stats.souls >= 25000);
		bool n2 = !BoostsStats.slotExtra2.content && (Stats.souls >= 50000);

		if (n1 || n2) {
			return -1;
		}
		return 0;
	}

	public static bool Parpadeo ()
	{
		// Capacity is 1 plus each owned extra slot, capped by the number of unlocked boosts. For
		// example, with both extras owned and 2 boosts unlocked, capacity is 2, and one equipped
		// boost returns true.
		int totalest = 1 + (BoostsStats.slotExtra.content ? 1 : 0) + (BoostsStats.slotExtra2.content ? 1 : 0);
		int det = 0;
		for (int i = 0; i < BoostsStats.boostNum; i++) {
			if (BoostsStats.GetUnlocked ((BoostsStats.Boost)i)) {
				det++;
			}
		}
		totalest = Mathf.Clamp (totalest, 0, det);
		return ((totalest - BoostsStats.m_equip.Count) > 0);	
	}

	public void Clear (int _index)
	{
		Audio.instance.Play (Audio.Clips.Button);
		BoostsStats.UnEquip (_index);
		Refresh ();
	}

	public void Buy1 ()
	{
		Audio.instance.Play (Audio.Clips.Button);
		// Only hides buy1, leaving confirm1, which Refresh keeps active while the slot is unowned.
		// Confirm1 is what actually buys the slot.
		if (Stats.souls >= 25000) {
			buy1.SetActive (false);
		}
	}

	public void Buy2 ()
	{
		Audio.instance.Play (Audio.Clips.Button);
		if (Stats.souls >= 50000) {
			buy2.SetActive (false);
		}
	}

	public void Confirm1 ()
	{
		Audio.instance.Play (Audio.Clips.ButtonBuy);
		BoostsStats.BuyExtraSlot ();
		Refresh ();
	}

	public void Confirm2 ()
	{
		Audio.instance.Play (Audio.Clips.ButtonBuy);
		BoostsStats.BuyExtraSlot2 ();
		Refresh ();
	}

	public override void Show ()
	{
		StoreGeneral.instance.general.Show (true);
		if (PowerupList.instance != null) {
			PowerupList.instance.Restart ();
		}
		base.Show ();
		showItem = SaveCentral.GetInt ("showitem");
		// The flag is read before it is set, so firstTimeUse is true only on the first Show that
		// finds "firstTimeItems" unset.
		firstTimeUse = !SaveCentral.GetBool ("firstTimeItems");
		SaveCentral.SetBool ("firstTimeItems", true, false);
		AnalyticsSS.DoEvent ("firstitems");
	}

	public void BackButton ()
	{
		Back ();
		AnalyticsSS.InitFlowCase (AnalyticsSS.InitFlow.ExitItems);
	}

	public void Refresh ()
	{
		buy1.SetActive (!BoostsStats.slotExtra.content);
		confirm1.SetActive (!BoostsStats.slotExtra.content);
		transform.Find ("lock2").GetComponent<Image> ().enabled = !BoostsStats.slotExtra.content;
		buy2.SetActive (!BoostsStats.slotExtra2.content);
		confirm2.SetActive (!BoostsStats.slotExtra2.content);
		transform.Find ("lock3").GetComponent<Image> ().enabled = !BoostsStats.slotExtra2.content;

		// Row i usually shows equip[i]. When the first extra slot is unowned, row 1 points at
		// index 3. If only the second extra slot is owned, row 2 shows equip[1]. For example, with
		// slotExtra false and slotExtra2 true, the rows map to 0, 3 and 1.
		for (int i = 0; i < 3; i++) {
			int value = i;
			if (i == 1 && !BoostsStats.slotExtra.content) {
				value = 3;
			}
			if (i == 2 && !BoostsStats.slotExtra.content && BoostsStats.slotExtra2.content) {
				value = 1;
			}
			transform.Find ("clear" + (i + 1)).GetComponent<Image> ().enabled = BoostsStats.equip.Count > value;
			transform.Find ("icon" + (i + 1)).GetComponent<Image> ().enabled = BoostsStats.equip.Count > value;
			if (BoostsStats.equip.Count > value) {
				transform.Find ("icon" + (i + 1)).GetComponent<Image> ().sprite = icons [(int)(BoostsStats.equip [value])];
			}
		}
		transform.Find ("powerups/container").GetComponent<PowerupList> ().Restart ();
	}
}
