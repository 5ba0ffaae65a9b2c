/*
 * Static bridge between the promo code server and in-game rewards. Initialize subscribes Success
 * and Failure to server events, and Redeem sends a code. Success updates the open code screen and
 * then grants rewards through ProcessCode. A reply matching a store SKU goes to Purchases; any
 * other reply is read as underscore-separated type and amount pairs.
 */
using UnityEngine;
using System;

//Los valores del código
public static class CodeStats {

	//Se inicializa.
	public static void Initialize () {
		PromoCodeServer.instance.OnCodeRedeemSuccess += Success;
		PromoCodeServer.instance.OnCodeRedeemFailure += Failure;
	}

	//Intenta redimirse el nombre del código. Esto puede estar donde quiera.
	public static void Redeem (string _code) {
		Debug.Log ("SEND CODE: " + _code);
		PromoCodeServer.instance.RedeemPromoCode (_code);
	}

	//Se llama cuando el servidor reconoce el código. Da la recompensa.
	public static void Success (string _id) {
		Debug.Log ("CODE SUCCESS: " + _id);
		// The code screen is notified only when it exists and is active; the reward is granted
		// either way.
		if (StoreGeneral.instance.m_code != null && StoreGeneral.instance.code_C.isActiveAndEnabled) {
			StoreGeneral.instance.code_C.Success ();
		}
		ProcessCode (_id);
	}

	//Se llama cuando el servidor no reconoce el código. Cartel de te has equivocado
	public static void Failure (string _message) {
		Debug.Log ("CODE FAILURE: " + _message);
		if (StoreGeneral.instance.m_code != null && StoreGeneral.instance.code_C.isActiveAndEnabled) {
			StoreGeneral.instance.code_C.Failure();
		}
	}

	private static void ProcessCode (string _code) {
		string[] skus = Purchases.SkuList();
		foreach (string s in skus) {
			if (s == _code) {
				Purchases.ProcessCode(_code);
				return;
			}
		}
		// doPet is cleared so that only pet pairs in this reply refresh the pet screen afterwards.
		doPet = false;
		// Example: "coins_100_pet_3" splits into four parts, giving the pairs (coins, 100) and
		// (pet, 3); an odd trailing part is dropped by Length/2.
		string[] pairs = _code.Split('_');
		for (int i = 0; i < pairs.Length/2; ++i) {
			ProcessLine(pairs[i*2], pairs[i*2+1]);
		}

		if (doPet && StoreGeneral.instance.m_meemos != null && StoreGeneral.instance.meemos_C.gameObject.activeSelf) {
			StoreGeneral.instance.meemos_C.UpdateLabel(true);
			StoreGeneral.instance.meemos_C.Make(true);
		}
	}

	private static bool doPet = false;

	private static void ProcessLine (string _type, string _num) {
		int amount = 0;
		// A non-numeric amount leaves 0, and an unknown type matches no case and is skipped.
		int.TryParse(_num, out amount);
		switch (_type) {
		case "coins":
			Stats.AddSouls(amount);
			break;
		case "runes":
			Stats.AddFeathers(amount);
			break;
		case "pinatas":
			Stats.AddPinata(amount, true);
			break;
		case "pet":
			PetCode(amount);
			break;

		case "iap":
			// For iap, the second part is passed on as a product code rather than as an amount.
			Purchases.ProcessCode(_num);
			break;
		}
	}

	private static void PetCode (int _pet) {
		doPet = true;
		PetStats.PurchaseEgg (_pet);
		PetStats.announcePet = _pet;
		PetStats.announcePetNew = true;
		StoreGeneral.instance.meemos_C.DoShine(_pet);
	}
}
