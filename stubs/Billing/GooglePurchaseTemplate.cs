// Stand-in for the Android Native plug-in's purchase record: the SKU bought and the store's
// signature of the purchase.
public class GooglePurchaseTemplate
{
	public string SKU { get; private set; }
	public string signature { get; private set; }

	public GooglePurchaseTemplate(string sku, string signature)
	{
		SKU = sku;
		this.signature = signature;
	}
}
