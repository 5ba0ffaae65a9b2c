// Stand-in for the Android Native plug-in's billing result: success or not, and the purchase it
// concerns (null when there is none).
public class BillingResult
{
	public bool isSuccess { get; private set; }
	public GooglePurchaseTemplate purchase { get; private set; }

	public BillingResult(bool isSuccess, GooglePurchaseTemplate purchase)
	{
		this.isSuccess = isSuccess;
		this.purchase = purchase;
	}
}
