using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// One entry of the store catalogue: its SKU, the prices the billing service reports and whether
/// it is owned. Only Purchase grants what the product gives, and Purchases calls it only when
/// billing reports the product paid (or owned, or redeemed by code).
/// </summary>
public class Product {
	public Purchases.Products id;
	public string sku;
	public string name;
	public bool permanent;
	public PrefBool purchased;

	// Prices are known once the store has fed them.
	public bool initialized;
	public string price;		// localized, with currency
	public string priceNC;		// number only, no currency

	List<ProductLabel> subscribers = new List<ProductLabel>();

	// What the rune packs give, in feathers (PetSection shows 60, 150 and 400).
	static int RuneAmount(Purchases.Products _id){
		switch(_id){
			case Purchases.Products.Runes2: return 60;
			case Purchases.Products.Runes3: return 150;
			case Purchases.Products.Runes4: return 400;
		}
		return 0;
	}

	// The pets in each bundle (the store carousel shows 19 and 20 for the YouTube pack, 33 and 34
	// for pack 2; PetSection sells pack 1 as the YouTube pack).
	static int[] PackPets(Purchases.Products _id){
		switch(_id){
			case Purchases.Products.Pack1: return new int[]{19, 20};
			case Purchases.Products.PackYT: return new int[]{19, 20};
			case Purchases.Products.Pack2: return new int[]{33, 34};
		}
		return new int[0];
	}

	/// <summary>
	/// The ownership pref's key: SKUs hold dots, which cannot be part of a cloud path.
	/// </summary>
	public static string Key(string _sku){
		return "iap_" + _sku.Replace('.', '_');
	}

	public Product(Purchases.Products _id, bool _permanent){
		id = _id;
		permanent = _permanent;
		sku = Purchases.GetSku(_id);
		name = SplitWords(_id.ToString());
		purchased = SaveCentral.GetPref(Key(sku)) as PrefBool;
		// A consumable is owned only until it is consumed on this device; it never merges as an
		// unlock.
		if(!permanent) purchased.merge = Pref.MergeType.Local;
	}

	static string SplitWords(string _text){
		StringBuilder sb = new StringBuilder();
		for(int i = 0; i < _text.Length; i++){
			if(i > 0 && char.IsUpper(_text[i]) && !char.IsUpper(_text[i-1])) sb.Append(' ');
			sb.Append(_text[i]);
		}
		return sb.ToString();
	}

	/// <summary>
	/// Re-applies a permanent product that is stored as owned, in case what it gave was lost.
	/// </summary>
	public void Check(){
		if(permanent && purchased.content) Grant();
	}

	/// <summary>
	/// Prices from Google Play; a product the store reports as owned becomes purchased (restore).
	/// </summary>
	public void Feed(string _price, bool _owned, string _currency, string _micros, string _localizedPrice){
		priceNC = _price;
		price = _localizedPrice;
		initialized = true;

		if(_owned && !purchased.content) Purchase();
		else Refresh();
	}

	public void FeedIOS(string _localizedPrice, string _currency, string _price){
		price = _localizedPrice;
		priceNC = _price;
		initialized = true;
		Refresh();
	}

	public void Purchase(){
		purchased.SetValue(true, false);
		Grant();
		Refresh();
	}

	public void Consume(){
		if(!permanent) purchased.SetValue(false, false);
		Refresh();
	}

	/// <summary>
	/// A deferred purchase (waiting for approval) grants nothing yet.
	/// </summary>
	public void Delay(){
		Refresh();
	}

	public void Subscribe(ProductLabel _label){
		if(!subscribers.Contains(_label)) subscribers.Add(_label);
	}

	void Refresh(){
		for(int i = 0; i < subscribers.Count; i++){
			if(subscribers[i] != null) subscribers[i].Refresh();
		}
	}

	void Grant(){
		switch(id){
			case Purchases.Products.NoAds:
				Stats.prefNoAds.SetValue(true, false);
				break;
			case Purchases.Products.Colors:
			case Purchases.Products.ColorsOffer:
				Stats.allColors = true;
				break;
			case Purchases.Products.Sins:
				Stats.allSins = true;
				break;
			case Purchases.Products.Pack1:
				Stats.pack1 = true;
				break;
			case Purchases.Products.Pack2:
				Stats.pack2 = true;
				break;
			case Purchases.Products.PackYT:
				Stats.packYT = true;
				break;
			case Purchases.Products.Runes2:
			case Purchases.Products.Runes3:
			case Purchases.Products.Runes4:
				Stats.AddFeathers(RuneAmount(id));
				break;
		}
		// DoubleStars and Supporter give nothing more than being owned (purchased is read).

		int[] pack = PackPets(id);
		for(int i = 0; i < pack.Length; i++) GivePet(pack[i]);

		// Pets sold on their own: whichever pet the pet table sells as this product.
		for(int p = 0; p < PetStats.petNum; p++){
			PetStats.PetProductInfo info = PetStats.GetProductInfo(p);
			if(info.iap && info.prProduct == id) GivePet(p);
		}
	}

	void GivePet(int _pet){
		if(!PetStats.PetAvailable(_pet)) PetStats.PurchaseEgg(_pet);
	}
}
