using UnityEngine;

/// <summary>
/// Analytics events. No analytics service runs in this build, so every event goes to the log.
/// </summary>
public static class AnalyticsSS {

	/// <summary>
	/// The way the player goes at a decision point of the menus.
	/// </summary>
	public enum InitFlow {
		Options,
		Stats,
		ExitItems,
		Repeat,
		Menu,
	}

	static void Log(string _text){
		Debug.Log("Analytics: " + _text);
	}

	public static void DoEvent(string _event, float _value = 0f){
		Log(_event + " " + _value);
	}

	public static void Event(string _event, float _value = 0f){
		Log(_event + " " + _value);
	}

	public static void InitFlowCase(InitFlow _case){
		Log("InitFlow:" + _case);
	}

	public static void MagicPinata(bool _video){
		Log("MagicPinata:" + (_video ? "video" : "continue"));
	}

	public static void Purchase(string _sku){
		Log("Purchase:" + _sku);
	}

	public static void Business(Product _product){
		Log("Business:" + _product.sku + " " + _product.price);
	}

	public static void PurchaseUnity(Product _product, string _receipt, string _signature){
		Log("PurchaseUnity:" + _product.sku + " receipt " + _receipt + " signature " + _signature);
	}

	public static void SaveMe(){
		Log("SaveMe");
	}

	public static void SaveMeFree(string _provider){
		Log("SaveMeFree:" + _provider);
	}

	public static void Mission(int _id, int _completed){
		Log("Mission:" + _id + " completed " + _completed);
	}

	public static void BuyUpgrade(Skills.Skill _skill, int _level){
		Log("BuyUpgrade:" + _skill + " level " + _level);
	}

	public static void Share(string _type, int _par){
		Log("Share:" + _type + " " + _par);
	}
}
