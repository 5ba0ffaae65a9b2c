// Stand-in for the Android Native plug-in's billing client (Google Play billing). It talks to
// the local BillingStore and answers one frame later through its events: setup and product
// listing succeed; a purchase is paid only for a SKU a test approved (ApproveForTest), every
// other purchase ends with isSuccess false; a consume succeeds for an owned SKU.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AndroidInAppPurchaseManager : MonoBehaviour
{
	static AndroidInAppPurchaseManager instance;

	public static event Action<BillingResult> ActionBillingSetupFinished;
	public static event Action<BillingResult> ActionRetrieveProducsFinished;
	public static event Action<BillingResult> ActionProductPurchased;
	public static event Action<BillingResult> ActionProductConsumed;

	readonly AndroidInventory inventoryData = new AndroidInventory();

	public static AndroidInAppPurchaseManager Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = new GameObject("AndroidInAppPurchaseManager");
				UnityEngine.Object.DontDestroyOnLoad(go);
				instance = go.AddComponent<AndroidInAppPurchaseManager>();
			}
			return instance;
		}
	}

	// Test-only: lets purchases of this SKU be paid. Never called by game or host code.
	public static void ApproveForTest(string sku)
	{
		BillingStore.Approve(sku);
	}

	public AndroidInventory inventory { get { return inventoryData; } }
	public AndroidInventory Inventory { get { return inventoryData; } }

	public void LoadStore()
	{
		Later(() =>
		{
			if (ActionBillingSetupFinished != null)
				ActionBillingSetupFinished(new BillingResult(true, null));
		});
	}

	public void RetrieveProducDetails()
	{
		Later(() =>
		{
			List<GoogleProductTemplate> products = new List<GoogleProductTemplate>();
			foreach (string sku in BillingStore.Skus)
				products.Add(new GoogleProductTemplate(sku, BillingStore.priceMicros, BillingStore.currency, BillingStore.localizedPrice));
			inventoryData.products = products;
			if (ActionRetrieveProducsFinished != null)
				ActionRetrieveProducsFinished(new BillingResult(true, null));
		});
	}

	public void Purchase(string sku)
	{
		Later(() =>
		{
			GooglePurchaseTemplate purchase = BillingStore.Buy(sku);
			if (ActionProductPurchased != null)
				ActionProductPurchased(new BillingResult(purchase != null, purchase));
		});
	}

	public void Consume(string sku)
	{
		Later(() =>
		{
			bool consumed = BillingStore.Consume(sku);
			if (ActionProductConsumed != null)
				ActionProductConsumed(new BillingResult(consumed, consumed ? new GooglePurchaseTemplate(sku, string.Empty) : null));
		});
	}

	void Later(Action answer)
	{
		StartCoroutine(NextFrame(answer));
	}

	static IEnumerator NextFrame(Action answer)
	{
		yield return null;
		answer();
	}
}
