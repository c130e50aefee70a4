/// <summary>
/// Holds one store product's fixed id plus mutable price, texts, purchased flag, type and count
/// (default -1).
/// </summary>
public class MKStoreKitProduct
{
	public readonly string productId;

	public string price = null;
	public string title = null;
	public string description = null;
	public bool purchased = false;
	public string type;
	public int count = -1;

	public MKStoreKitProduct(string productId)
	{
		this.productId = productId;
	}
}
