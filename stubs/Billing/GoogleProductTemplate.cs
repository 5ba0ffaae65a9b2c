// Stand-in for the Android Native plug-in's store product listing.
public class GoogleProductTemplate
{
	public string SKU { get; private set; }
	public long PriceAmountMicros { get; private set; }
	public string priceCurrencyCode { get; private set; }
	public string LocalizedPrice { get; private set; }

	public float Price { get { return PriceAmountMicros / 1000000f; } }

	public GoogleProductTemplate(string sku, long priceAmountMicros, string currencyCode, string localizedPrice)
	{
		SKU = sku;
		PriceAmountMicros = priceAmountMicros;
		priceCurrencyCode = currencyCode;
		LocalizedPrice = localizedPrice;
	}
}
