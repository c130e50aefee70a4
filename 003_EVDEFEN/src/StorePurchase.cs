/// <summary>
/// Holds the delegate types stores use to report initialization and purchase results.
/// </summary>
public abstract class StorePurchase
{
	protected StorePurchase()
	{
	}

	public delegate void PurchaseCallbackDelegate(bool success, string productId, string message);
	public delegate void StoreInitializeDelegate(bool success, string message);
}
