/*
 * A scrap-pack store: set up with an init and a purchase callback, then products are looked up by
 * id and sorted by scrap kind and pack size.
 */
using System.Collections.Generic;

/// <summary>
/// A scrap-pack store as StoreFactory creates it (AbstractStore and its platform stores).
/// </summary>
public interface StoreInterface
{
	bool IsInitialized { get; }
	bool RequireNetwork { get; }
	bool HasValidProducts { get; }
	/// <summary>
	/// WappierData is the only settable member; the other Wappier values are read-only.
	/// </summary>
	bool WappierData { get; set; }
	string WappierCurrency { get; }
	float WappierPrice { get; }
	string WappierReceiptId { get; }

	void Initialize(StorePurchase.StoreInitializeDelegate storeInitializeDelegate, StorePurchase.PurchaseCallbackDelegate purchaseCallbackDelegate);
	void BeginPurchase(string productId);
	Dictionary<string, MKStoreKitProduct> GetProducts();
	MKStoreKitProduct GetProduct(string productId);
	string GetProductPrice(string productId);
	int GetProductAmount(string productId);
	/// <summary>
	/// Both description lines come back through the ref parameters.
	/// </summary>
	void GetProductDescriptions(string productId, ref string line1, ref string line2);
	bool IsMechanicalScrap(string productId);
	bool IsElectricalScrap(string productId);
	bool IsPile(string productId);
	bool IsMound(string productId);
	bool IsMountain(string productId);
}
