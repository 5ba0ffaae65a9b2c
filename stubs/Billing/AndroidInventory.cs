// Stand-in for the Android Native plug-in's inventory: the products the store listed and which
// of them this user owns.
using System.Collections.Generic;

public class AndroidInventory
{
	public List<GoogleProductTemplate> products = new List<GoogleProductTemplate>();

	public GoogleProductTemplate GetProductDetails(string sku)
	{
		foreach (GoogleProductTemplate p in products)
		{
			if (p.SKU == sku)
				return p;
		}
		return null;
	}

	public bool IsProductPurchased(string sku)
	{
		return BillingStore.IsOwned(sku);
	}
}
