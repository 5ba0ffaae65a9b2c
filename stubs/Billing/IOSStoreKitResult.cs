// Stand-in for the iOS Native plug-in's StoreKit transaction result.
using SA.Common.Models;

public class IOSStoreKitResult : ISN_Result
{
	public string ProductIdentifier { get; private set; }
	public InAppPurchaseState State { get; private set; }

	public IOSStoreKitResult(string productIdentifier, InAppPurchaseState state, Error error = null) : base(error)
	{
		ProductIdentifier = productIdentifier;
		State = state;
	}
}
