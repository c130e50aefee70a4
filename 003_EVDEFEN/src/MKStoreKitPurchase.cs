/// <summary>
/// Records one purchase result: product id, success status and receipt id.
/// </summary>
public class MKStoreKitPurchase
{
	public string productId;
	public bool status;
	public string receiptId;

	public MKStoreKitPurchase(string productId, bool status, string receiptId)
	{
		this.productId = productId;
		this.status = status;
		this.receiptId = receiptId;
	}
}
