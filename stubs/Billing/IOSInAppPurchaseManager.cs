// Stand-in for the iOS Native plug-in's StoreKit client. Product listings come from the local
// BillingStore; a restore reports each product this user owns as Restored.
using System;

public class IOSInAppPurchaseManager
{
	static readonly IOSInAppPurchaseManager instance = new IOSInAppPurchaseManager();

	public static IOSInAppPurchaseManager Instance { get { return instance; } }

	public static event Action<ISN_Result> OnStoreKitInitComplete;
	public static event Action<IOSStoreKitResult> OnTransactionComplete;

	IOSInAppPurchaseManager()
	{
	}

	public IOSProductTemplate GetProductById(string id)
	{
		if (!BillingStore.IsListed(id))
			return null;
		return new IOSProductTemplate(id, BillingStore.priceMicros / 1000000f, BillingStore.currency, BillingStore.localizedPrice);
	}

	public void RestorePurchases()
	{
		foreach (string sku in BillingStore.Owned())
		{
			if (OnTransactionComplete != null)
				OnTransactionComplete(new IOSStoreKitResult(sku, InAppPurchaseState.Restored));
		}
	}
}
