// Stand-in for the iOS Native plug-in's store product listing.
public class IOSProductTemplate
{
	public string Id { get; private set; }
	public float Price { get; private set; }
	public string CurrencyCode { get; private set; }
	public string LocalizedPrice { get; private set; }

	public IOSProductTemplate(string id, float price, string currencyCode, string localizedPrice)
	{
		Id = id;
		Price = price;
		CurrencyCode = currencyCode;
		LocalizedPrice = localizedPrice;
	}
}
