// Stand-in for the iOS Native plug-in's transaction state.
public enum InAppPurchaseState
{
	Purchased,
	Restored,
	Deferred,
	Failed
}
