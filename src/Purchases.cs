/*
 * Links the Products enum to store item ids and keeps one Product object per item in the static
 * products dictionary. On Android, StoreAwake fills the dictionary, subscribes the handlers and
 * loads the store. A successful setup requests product details, whose result feeds prices and
 * owned state into each Product. Purchase results arrive through OnProductPurchased, or
 * OnTransactionComplete on iOS; both mark the Product bought, send analytics and switch on the
 * no-ads preference. Items whose permanent field is false are consumed, and the consume result
 * reaches Product.Consume through OnProductConsumed.
 */
using UnityEngine;
using System.Collections.Generic;

public class Purchases : MonoBehaviour {
	
	// Android SKUs
	public enum Products : int	{
		/// <summary>
		/// Each value is the index of its id in SkuList, so both must stay in the same order.
		/// Zombie through Rudolf follow PackYT as 45 to 54. Enum names and id strings need not read
		/// alike: Dragon (4) maps to the fifth string.
		/// </summary>
		Unknown 		= -1,

		NoAds 			= 0,
		DoubleStars 	= 1,
		Supporter 		= 2,
		Colors 			= 3,

		Dragon 			= 4,
		Pirate 			= 5,
		ColorsOffer 	= 6,
		FrogOffer 		= 7,
		PirateOffer 	= 8,
		Icecream 		= 9,
		Penguin 		= 10,
		Pika 			= 11,
		BlackCat 		= 12,
		BabySeal 		= 13,
		NurseBay 		= 14,
		Chocolate 		= 15,
		Pack1 			= 16,
		Pack2 			= 17,
		Sins 			= 18,
		Halloween 		= 19,
		Runes2 			= 20,
		Naishys 		= 21,
		Dsimphony 		= 22,
		Polar 			= 23,
		Catbunny 		= 24,
		Pajama 			= 25,
		Xmastree 		= 26,
		Reindeer 		= 27,
		Runes3 			= 28,
		Runes4 			= 29,

		Cow 			= 30,	
		Tiger 			= 31,	
		Dino 			= 32,	
		Frog 			= 33,	
		Goat 			= 34,	
		Raccoon 		= 35,	
		Sheep 			= 36,	
		Sleepy 			= 37,	
		SquidPig 		= 38,	
		Bear 			= 39,	
		Vanilla 		= 40,	
		Whale 			= 41,	
		Bot 			= 42,	
		Chicken 		= 43,	

		PackYT 			= 44,
		Zombie,	
		Mummy,	
		Wrath,	
		Greed,	
		Envy,	
		Lust,	
		Sloth,	
		Pride,	
		Gluttony,	
		Rudolf,	
	}

	public static BillingResult inventory;
	public static Dictionary<Products, Product> products;

	// ANDROID SKUs
	public static string[] SkuList(){
		// 55 ids at indices 0 to 54, one for each enum value except Unknown. A new product's id
		// must sit at the position of its enum value.
		return new string[] {
			"noads", "stardoubler",	"supporter", "colors", "frog", "pirate", "colorsoffer", "frogoffer", "pirateoffer", "icecream",
			"penguin", "pika", "blackcat", "babyseal", "nursebay", "chocolate", "pack1", "pack2", "sins", "halloween", "runes2", "ytbunny",
			"ytcat", "polar", "catbunny", "pajama", "xmastree", "reindeer", "runes3", "runes4",
			"sweetsins.cow", "sweetsins.tiger", "sweetsins.dino", "sweetsins.dragon", "sweetsins.goat", "sweetsins.raccoon", "sweetsins.sheep", "sweetsins.sleepy", "sweetsins.squidpig", "sweetsins.teddy", "sweetsins.vainilla", "sweetsins.whale", "sweetsins.bot", "sweetsins.chicken",
			"sweetsins.naidsy", "sweetsins.zombie", "sweetsins.mummy", "sweetsins.wrath", "sweetsins.greed", "sweetsins.envy", "sweetsins.lust", "sweetsins.sloth", "sweetsins.pride", "sweetsins.gluttony", "sweetsins.rudolf"
		};
	}
	
	public static void Purchase(Purchases.Products _product){
		// The veil object switched on below is switched off again by OnProductPurchased or
		// OnTransactionComplete.
		AndroidInAppPurchaseManager.Instance.Purchase(GetSku(_product));
		StoreGeneral.instance.veil_IAP.SetActive(true);
	}
	public static string GetSku(Products _product){
		string[] list = SkuList();
		// The enum is cast straight to an array index, so Unknown (-1) or any value past 54 throws
		// IndexOutOfRangeException.
		return list[(int)_product];
	}
	public static Products GetProduct(string _sku){
		Products _p = Products.Unknown;
		string[] list = SkuList();
		// Linear scan over all ids. An id not in the list leaves the result as Unknown, which has
		// no key in products, so callers that index the dictionary with it throw
		// KeyNotFoundException.
		for ( int i = 0; i < list.Length; i++ ) {
			if ( _sku == list[i] ) {
				_p = (Products)i;
			}
		}
		return _p;
	}

	public static void Restore(){
		IOSInAppPurchaseManager.Instance.RestorePurchases();
	}

	public static int GetSupporter(){
		int sup = 7;
		// Seven minus the gap between GetToday and the saved initDay. With initDay 100 and
		// GetToday 103 it returns 4, and it goes negative once the gap passes 7.
		sup -= (DailyRewardStats.GetToday() - SaveCentral.GetInt("initDay"));
		return sup;
	}
	
	static void InitializeProducts(){

		// A new dictionary is built on every call. Each enum value except Unknown gets exactly one
		// entry, and Dictionary.Add throws if a key is added twice.
		products = new Dictionary<Products, Product>();
		products.Add(Products.Pirate, 			new Product(Products.Pirate, 		true));
		products.Add(Products.PirateOffer, 		new Product(Products.PirateOffer, 	true));
		products.Add(Products.DoubleStars, 		new Product(Products.DoubleStars, 	true));
		products.Add(Products.Dragon, 			new Product(Products.Dragon, 		true));
		products.Add(Products.FrogOffer, 		new Product(Products.FrogOffer, 	true));
		products.Add(Products.NoAds, 			new Product(Products.NoAds, 		true));
		products.Add(Products.Sheep, 			new Product(Products.Sheep, 		true));
		products.Add(Products.Pack1, 			new Product(Products.Pack1, 		true));
		products.Add(Products.Pack2, 			new Product(Products.Pack2, 		true));
		products.Add(Products.Supporter, 		new Product(Products.Supporter, 	true));
		products.Add(Products.Naishys, 			new Product(Products.Naishys, 		true));
		products.Add(Products.Dsimphony, 		new Product(Products.Dsimphony, 	true));
		products.Add(Products.Sleepy, 			new Product(Products.Sleepy, 		true));
		products.Add(Products.SquidPig, 		new Product(Products.SquidPig, 		true));
		products.Add(Products.Goat, 			new Product(Products.Goat, 			true));
		products.Add(Products.Bot, 				new Product(Products.Bot, 			true));
		products.Add(Products.Whale, 			new Product(Products.Whale, 		true));
		products.Add(Products.Frog, 			new Product(Products.Frog, 			true));
		products.Add(Products.Bear, 			new Product(Products.Bear, 			true));
		products.Add(Products.Polar, 			new Product(Products.Polar, 		true));

		products.Add(Products.Icecream, 		new Product(Products.Icecream, 		true));
		products.Add(Products.Chocolate, 		new Product(Products.Chocolate, 	true));
		products.Add(Products.Vanilla, 			new Product(Products.Vanilla, 		true));
		products.Add(Products.Raccoon, 			new Product(Products.Raccoon, 		true));
		products.Add(Products.Cow, 				new Product(Products.Cow, 			true));
		products.Add(Products.Dino, 			new Product(Products.Dino, 			true));
		products.Add(Products.Tiger, 			new Product(Products.Tiger, 		true));

		products.Add(Products.Penguin, 			new Product(Products.Penguin, 		true));
		products.Add(Products.Pika, 			new Product(Products.Pika, 			true));
		products.Add(Products.Catbunny, 		new Product(Products.Catbunny, 		true));

		products.Add(Products.BabySeal, 		new Product(Products.BabySeal, 		true));
		products.Add(Products.NurseBay, 		new Product(Products.NurseBay, 		true));
		products.Add(Products.BlackCat, 		new Product(Products.BlackCat, 		true));
		products.Add(Products.Chicken, 			new Product(Products.Chicken, 		true));
		products.Add(Products.Halloween, 		new Product(Products.Halloween, 	true));

		products.Add(Products.Pajama, 			new Product(Products.Pajama, 		true));
		products.Add(Products.Xmastree, 		new Product(Products.Xmastree, 		true));
		products.Add(Products.Reindeer, 		new Product(Products.Reindeer, 		true));

		products.Add(Products.Colors, 			new Product(Products.Colors,		true));
		products.Add(Products.ColorsOffer, 	new Product(Products.ColorsOffer, 	true));
		products.Add(Products.Sins, 			new Product(Products.Sins, 			true));

		// Runes2, Runes3, Runes4 and PackYT are the only entries built with false. The feed and
		// purchase code below consumes any product whose permanent field is false.
		products.Add(Products.Runes2, 			new Product(Products.Runes2, 		false));
		products.Add(Products.Runes3, 			new Product(Products.Runes3, 		false));
		products.Add(Products.Runes4, 			new Product(Products.Runes4, 		false));

		products.Add(Products.PackYT, 			new Product(Products.PackYT, 		false));
		products.Add(Products.Zombie, 			new Product(Products.Zombie, 		true));
		products.Add(Products.Mummy,	 		new Product(Products.Mummy, 		true));
		products.Add(Products.Wrath, 			new Product(Products.Wrath, 		true));
		products.Add(Products.Greed, 			new Product(Products.Greed, 		true));
		products.Add(Products.Envy, 			new Product(Products.Envy, 			true));
		products.Add(Products.Lust, 			new Product(Products.Lust, 			true));
		products.Add(Products.Sloth, 			new Product(Products.Sloth, 		true));
		products.Add(Products.Pride, 			new Product(Products.Pride, 		true));
		products.Add(Products.Gluttony, 		new Product(Products.Gluttony, 		true));
		products.Add(Products.Rudolf, 			new Product(Products.Rudolf, 		true));

		foreach( KeyValuePair<Products, Product> kp in products ){
			kp.Value.Check();
        }
    }

	public static int OfferDays(){
		int sup = 7;
		// NowSeconds minus the saved offerDay, integer-divided by 86400 seconds per day. For
		// example, 200000 seconds elapsed gives 2 whole days, so 5 is returned.
		int current = (PetStats.NowSeconds() - SaveCentral.GetInt("offerDay"));
		current /= 86400;
		sup -= current;
		return sup;
    }
	
	// Managment
	
	public  void StoreAwake () {

		// The dictionary is built before any handler is subscribed, because every handler below
		// indexes products.
		InitializeProducts();

		AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
		AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;
		AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;

		// The handlers are subscribed before LoadStore, so its setup result is not missed.
		AndroidInAppPurchaseManager.Instance.LoadStore();
	}
		
	static void OnBillingConnected(BillingResult result) {
		// Unsubscribes itself, so only one setup result is handled. On failure no details are
		// requested and FeedAllProducts is never reached.
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
		if (result.isSuccess) {
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
			AndroidInAppPurchaseManager.Instance.RetrieveProducDetails();
		}
	}


	// iOS Connector
	
	static void OnStoreKitInitComplete (ISN_Result result){
		
		// Handles one init result only, like OnBillingConnected. iOS gets prices but no owned
		// state from FeedAllProductsIOS.
		IOSInAppPurchaseManager.OnStoreKitInitComplete -= OnStoreKitInitComplete;
		
		if(result.IsSucceeded) {
			FeedAllProductsIOS();
		} else {
			Debug.Log("StoreKit Init Failed.  Error code: " + result.Error.Code + "\n" + "Error description:" + result.Error.Description);
		} 
	}

	static void OnRetrieveProductsFinised(BillingResult result) {
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;
        if (result.isSuccess) {
			foreach(GoogleProductTemplate tpl in AndroidInAppPurchaseManager.Instance.inventory.products){
				Debug.Log(tpl.SKU);
            }
			FeedAllProducts();
			
		} else {

		}
	}


	
	static void FeedAllProducts()	{
		
		string[] list = SkuList();
		for ( int i = 0; i < list.Length; i++ ){
			GoogleProductTemplate _productDetail = AndroidInAppPurchaseManager.Instance.Inventory.GetProductDetails(list[i]);
			Products product = GetProduct(list[i]);
			// Ids the store did not return are skipped, and that Product is left unfed.
			if ( _productDetail != null ) {
				products[product].Feed(
					_productDetail.Price.ToString(), 
					AndroidInAppPurchaseManager.Instance.Inventory.IsProductPurchased(list[i]),
					_productDetail.priceCurrencyCode,
					_productDetail.PriceAmountMicros.ToString(),
					_productDetail.LocalizedPrice);
				// An owned item whose permanent field is false is consumed on every load; the
				// result comes back through OnProductConsumed.
				if ( !products[product].permanent && products[product].purchased.content ) {
					AndroidInAppPurchaseManager.Instance.Consume(list[i]); // cash can be spent many times
				}
			}
		}
		
	}
	
	
	static void FeedAllProductsIOS(){
		
		string[] list = SkuList();
		for ( int i = 0; i < list.Length; i++ ){
			
			IOSProductTemplate _pTpl = IOSInAppPurchaseManager.Instance.GetProductById(list[i]);
			Products product = GetProduct(list[i]);
			
			if ( _pTpl != null ) {
				// Unlike the Android feed, no owned flag is passed here, only the localized price,
				// currency code and price.
				products[product].FeedIOS(
					_pTpl.LocalizedPrice,
					_pTpl.CurrencyCode,
					_pTpl.Price.ToString());
            }
		}
		
	}
	// iOS
	static void OnTransactionComplete (IOSStoreKitResult responce){
		Debug.Log("OnTransactionComplete: " + responce.ProductIdentifier);
		Debug.Log("OnTransactionComplete: state: " + responce.State);
		
		// The lookup happens before the switch, so for every state the reported identifier must be
		// one of SkuList's ids.
		Product prod = products[GetProduct(responce.ProductIdentifier)];
		
		switch (responce.State){
			case InAppPurchaseState.Purchased:
				
				prod.Purchase();
				
				AnalyticsSS.DoEvent("firstpurchase", 	0f);
				AnalyticsSS.DoEvent("firstpurchase_IOS", 	0f);
				AnalyticsSS.DoEvent("firstpurchase_" + prod.sku, 	0f);
				
				AnalyticsSS.Purchase(prod.sku);	
				AnalyticsSS.Business(prod);

				// For a pirate purchase with PetPiratePopup.railed set, or a frog purchase with
				// PetGreenFirePopup.railed set, an extra popup event is sent and the flag is
				// cleared, so each flag yields one event.
				if ( prod.sku == "pirate" || prod.sku == "pirateoffer" ) {
					if ( PetPiratePopup.railed ) {
						AnalyticsSS.DoEvent("popuppirate", 	0f);
						PetPiratePopup.railed = false;
                    }
                }
				if ( prod.sku == "frog" || prod.sku == "frogoffer" ) {
					if ( PetGreenFirePopup.railed ) {
						AnalyticsSS.DoEvent("popupfrog", 	0f);
						PetGreenFirePopup.railed = false;
					}
                }

				// Any completed purchase, whatever the item, switches the no-ads preference on.
				// The Restored case does not reach this line.
				if ( !Stats.prefNoAds.content )
					Stats.prefNoAds.SetValue( true, false );
				break;
				
			// A restore only marks the product bought; it sends no analytics and makes no no-ads
			// change.
			case InAppPurchaseState.Restored:
				prod.Purchase();
				break;
				
			case InAppPurchaseState.Deferred:
				prod.Delay();
				break;
				
			case InAppPurchaseState.Failed:
				Debug.Log("Transaction failed with error, code: " + responce.Error.Code);
				Debug.Log("Transaction failed with error, description: " + responce.Error.Description);
				break;
		}
		
		// Runs after every state, including Failed and Deferred, so the veil set in Purchase is
		// cleared whatever the outcome.
		StoreGeneral.instance.veil_IAP.SetActive(false);
		
	}
		
	static void OnProductPurchased(BillingResult result) {
		
		if (result.isSuccess) {
			OnProcessingPurchasedProduct(result.purchase);
			
		} else {

		}

		// Runs on failure too, so a failed Android purchase also clears the veil.
		StoreGeneral.instance.veil_IAP.SetActive(false);
	}
	
	static void OnProductConsumed(BillingResult result) {
        
		if (result.isSuccess) {
			OnProcessingConsumeProduct(result.purchase);
			
		} else {

		}
		
	}

	/// <summary>
	/// Marks an item bought from its id alone, without the store. The id must be in SkuList, or the
	/// dictionary lookup throws.
	/// </summary>
	public static void ProcessCode(string _sku){
		Products prod = GetProduct(_sku);
		Product product = products[prod];
		product.Purchase();
	}

	static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase){

		Products prod = GetProduct(purchase.SKU);
		
		Product product = products[prod];

		AnalyticsSS.DoEvent("firstpurchase", 	0f);
		AnalyticsSS.DoEvent("firstpurchase_android", 	0f);
		AnalyticsSS.DoEvent("firstpurchase_" + purchase.SKU, 	0f);

		AnalyticsSS.Purchase(purchase.SKU);

		product.Purchase();
		AnalyticsSS.PurchaseUnity( product, null, purchase.signature );
		AnalyticsSS.Business(product);

		// Consumption is requested right after the product is marked bought. The consume result
		// later calls Product.Consume through OnProductConsumed.
		if ( !product.permanent ) {
			AndroidInAppPurchaseManager.Instance.Consume(product.sku);
		}

		if ( !Stats.prefNoAds.content )
			Stats.prefNoAds.SetValue( true, false );

	}

	static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase){
		
		Products prod = GetProduct(purchase.SKU);
		
		Product product = products[prod];

		product.Consume();
		// Consuming also enables no ads, which covers items consumed at load by FeedAllProducts.
		if ( !Stats.prefNoAds.content )
			Stats.prefNoAds.SetValue( true, false );

	}

}
