/*
 * Section around the pinata camera. With no pinatas, Show either runs the rate-me check or, when
 * except is set, returns home and checks the daily reward. Otherwise it instantiates the pinata
 * camera once from Resources, fits its viewport and may open the magic pinata popup. The button
 * methods forward to the Pinata component.
 */
using UnityEngine;

public class PinataSection : Section {

	public GameObject pinata;
	private Pinata pin;

	public bool except = false;

	public void Show (bool _exception) {
		except = true;
		Show ();
	}

	public void GoMenu () {
	}

	public override void Show () {
		if (Stats.pinatas == 0 && !except) {
			RateMePopup.Check();
			return;
		} else if (Stats.pinatas == 0 && except) {
			StoreGeneral.instance.pinata_C.except = false;
			StoreGeneral.instance.home.Show();
			DailyReward.Check();
			except = false;
			return;
		}

		if (pinata == null) {
			pinata = Instantiate (Resources.Load ("ifc/pinataCam") as GameObject);
			pin = pinata.transform.Find ("pinata").GetComponent<Pinata> ();
			pin.ifc = gameObject;
		}
		base.Show ();
		pinata.SetActive (true);
		StoreGeneral.instance.general.ButtonsVisible (false);
		StoreGeneral.instance.general.Show ();
		// Width scales with the screen aspect: at 0.5625 (9:16) the width is 0.88 and x is 0.06,
		// centring the viewport.
		float aspect = 0.5625f / Camera.main.aspect * 0.88f;
		float x = (1 - aspect) / 2;
		Rect rect = pinata.GetComponent<Camera> ().rect;
		rect.width = aspect;
		rect.x = x;
		pinata.GetComponent<Camera> ().rect = rect;

		Pinata.entry = true;

		// The magic pinata popup opens only for the first pinata, with a video available, outside
		// the except path, and while the firstPinataPopup save value is not 15.
		if (Pinata.firstpinata && Publi.videoDisponible && !except && SaveCentral.GetInt("firstPinataPopup") != 15) {
			StoreGeneral.instance.magicPinata.Show();
		}
	}

	public int Notifications () {
		return Stats.pinatas;
	}

	public override void Hide () {
		base.Hide ();
		pinata.SetActive (false);
	}

	public void Collect () {
		pin.CollectButton ();
	}

	public void Share () {
		pin.Share ();
	}

	public void PetSection () {
		pin.GoPetSection ();
	}

	public void Continue () {
		pin.Continue ();
	}
}
