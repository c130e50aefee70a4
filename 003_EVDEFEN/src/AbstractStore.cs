/*
 * Keeps a shared catalogue of store products, parses their scrap amounts and localized titles, and
 * reports completed purchases to PlayerTracker. Concrete stores implement Initialize and
 * BeginPurchase. They feed store results into SetupProducts, which clears the static dictionaries
 * and refills them with only the newest revision per product kind. Lookups such as
 * GetProductAmount and GetLocalizedProductTitle then read those dictionaries. When a purchase
 * finishes, PurchaseComplete reports it through TrackPurchase and then calls the purchase
 * callback.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class AbstractStore : StoreInterface {
	
	/// <summary>
	/// Store label used in tracking; when null or empty, TrackPurchase falls back to typeName.
	/// </summary>
	protected string storeIdGa;
	/// <summary>
	/// Currency name for the real-money tracking event; the Wappier fields are filled only while it
	/// equals DEFAULT_REPO_CURRENCY.
	/// </summary>
	private string gaReportingCurrency;
	
	/// <summary>
	/// Runtime class name of the concrete store, so each subclass reports under its own name when
	/// storeIdGa is unset.
	/// </summary>
	protected readonly string typeName;
	
	// Possible products are:
	// Mechanical - Electrical
	// Pile - Mound - Mountain
	protected const string SKU_E1 = "tg01.scrap.electrical.100.001";
	protected const string SKU_E2 = "tg01.scrap.electrical.200.001";
	protected const string SKU_E3 = "tg01.scrap.electrical.300.001";
	protected const string SKU_M1 = "tg01.scrap.mechanical.100.001";
	protected const string SKU_M2 = "tg01.scrap.mechanical.200.001";
	protected const string SKU_M3 = "tg01.scrap.mechanical.300.001";
	
	protected const string SKU_R1 = "tg01.ingame.respawn.001.001";

	/// <summary>
	/// Combined flags act as the key of validProducts, so each distinct combination holds one
	/// product id; the 200-pieces mechanical SKU maps to Mechanical|Scarp|Mound.
	/// </summary>
	[System.Flags]
	public enum ProdMask {
		None = 0,
		Scarp = (1 << 0),
		InGame = (1 << 9),
		SingleItem = (1 << 10),
		
		Pile = (1 << 2),
		Mound = (1 << 3),
		Mountain = (1 << 4),
		
		Electrical = (1 << 7),
		Mechanical = (1 << 8)
	}
	
	private const string SCRAP_ID_TEXT = "scrap";
	private const string INGAME_ID_TEXT = "ingame";
	
	private const string ELECTRICAL_ID_TEXT = "electrical";
	private const string MECHANICAL_ID_TEXT = "mechanical";
	
	private const string PILE_ID_TEXT = "100";
	private const string MOUND_ID_TEXT = "200";
	private const string MOUNTAIN_ID_TEXT = "300";
	
	private const string FAKE_CURRENCY = "KPL";
	private const string DEFAULT_REPO_CURRENCY = "USD";
	
	/// <summary>
	/// Chosen by which size text ("100", "200", "300") the product id contains.
	/// </summary>
	private static int PILE_REPO_VALUE = 99;   // USD cents
	private static int MOUND_REPO_VALUE = 399; // USD cents
	private static int MOUNTAIN_REPO_VALUE = 999; // USD cents
	
	public bool IsInitialized { get; protected set; }
	public bool RequireNetwork { get; protected set; }
	public bool HasValidProducts {
		get { return products != null && products.Count > 0; }
	}
	
	protected StorePurchase.StoreInitializeDelegate storeInitializeDelegate;
	protected StorePurchase.PurchaseCallbackDelegate purchaseCallbackDelegate;
	
	/// <summary>
	/// Static, so every store instance shares one catalogue; SetupProducts clears all four
	/// dictionaries before refilling them.
	/// </summary>
	protected static Dictionary<string, MKStoreKitProduct> products = new Dictionary<string, MKStoreKitProduct>();
	protected static Dictionary<string, int> amounts = new Dictionary<string, int>();
	protected static Dictionary<string, string> titleKeys = new Dictionary<string, string>();
	protected static Dictionary<ProdMask, string> validProducts = new Dictionary<ProdMask, string>();
	
	protected bool reportGaPurchases = true;
	
	// Wappier reporting
	public bool WappierData { get; set; }
	public string WappierCurrency { get; private set; }
	public float WappierPrice { get; private set; }
	public string WappierReceiptId { get; private set; }
	
	protected bool purchaseInProgress = false;
	
	#region Store Interface
	/// <summary>
	/// Every subclass starts with USD reporting and requires network unless it changes
	/// RequireNetwork itself.
	/// </summary>
	public AbstractStore() {
		SetRepoCurrency(DEFAULT_REPO_CURRENCY);
		typeName = GetType().Name;
		RequireNetwork = true;
	}
	
	public abstract void Initialize(StorePurchase.StoreInitializeDelegate storeInitializeDelegate, StorePurchase.PurchaseCallbackDelegate purchaseCallbackDelegate);
	public abstract void BeginPurchase(string productId);
	#endregion
	
	public Dictionary<string, MKStoreKitProduct> GetProducts() {
		return products;
	}
	
	public MKStoreKitProduct GetProduct(string productId) {
		// Throws KeyNotFoundException for ids that SetupProducts did not keep, and the price,
		// amount and title lookups all go through here.
		return products[productId];
	}
	
	public string GetProductPrice(string productId) { 
		return GetProduct(productId).price;
	}
		
	/// <summary>
	/// Only positive parsed amounts are cached, so a description with no number is re-parsed on
	/// each call and yields 0.
	/// </summary>
	public int GetProductAmount(string productId) { 
	
		// caching
		if (amounts.ContainsKey(productId)) {
			return amounts[productId];
		}
		
		string description = GetProduct(productId).description;
		int amount = ParseProductAmount(description);
		if (amount > 0) {
			amounts[productId] = amount;
			return amount;
		} else {
			return 0;
		}
	}
	
	public bool IsMechanicalScrap(string productId) {
		if (productId.Contains(SCRAP_ID_TEXT) && productId.Contains(MECHANICAL_ID_TEXT)) {
			return true;
		}
		return false;
	}

	public bool IsElectricalScrap(string productId) {
		if (productId.Contains(SCRAP_ID_TEXT) && productId.Contains(ELECTRICAL_ID_TEXT)) {
			return true;
		}
		return false;
	}
	
	public bool IsInGameProduct(string productId) {
		return productId.Contains(INGAME_ID_TEXT);
	}
		
	/// <summary>
	/// Substring match on the whole id, so "100" anywhere in it counts, not only in the size
	/// segment; the same holds for IsMound and IsMountain.
	/// </summary>
	public bool IsPile(string productId) { 
		return productId.Contains(PILE_ID_TEXT);
	}
	
	public bool IsMound(string productId) { 
		return productId.Contains(MOUND_ID_TEXT);
	}
	
	public bool IsMountain(string productId) { 
		return productId.Contains(MOUNTAIN_ID_TEXT);
	}
	
	/// <summary>
	/// Titles registered through AddProduct come from Localizer; anything else uses the raw store
	/// title.
	/// </summary>
	public string GetLocalizedProductTitle(string productId) {
		if (titleKeys.ContainsKey(productId)) {
			return Localizer.Get(titleKeys[productId]);
		} else {
			return GetProduct(productId).title;
		}
	}
	
	/// <summary>
	/// Splits the title over two display lines; with three or more words the first half, rounded
	/// down, goes to line1. For example, "Big Scrap Pile Deluxe Pack" has 5 words, half is 2, so
	/// line1 is "Big Scrap" and line2 is "Pile Deluxe Pack".
	/// </summary>
	public void GetProductDescriptions(string productId, ref string line1, ref string line2) { 
		string title = GetLocalizedProductTitle(productId);
		var words = title.Split(' ');
		if (words.Length == 1) {
			line1 = title;
			line2 = string.Empty;
		} else if (words.Length == 2) {
			line1 = words[0];
			line2 = words[1];
		} else {
			line1 = string.Empty;
			line2 = string.Empty;
			int half = words.Length / 2;
			for (int n = 0; n < words.Length; n++) {
				if (n < half) {
					if (line1.Length == 0) {
						line1 = words[n];
					} else {
						line1 += " " + words[n];
					}
				} else {
					if (line2.Length == 0) {
						line2 = words[n];
					} else {
						line2 += " " + words[n];
					}
				}
			}
		}
	}	
	
	/// <summary>
	/// Tracking happens only for a successful status with reporting enabled, but the callback is
	/// invoked for both success and failure.
	/// </summary>
	protected void PurchaseComplete(MKStoreKitPurchase info, string message) {
		if (info.status && reportGaPurchases) {
			TrackPurchase(info.productId, info.receiptId);
		}
		if (purchaseCallbackDelegate != null) {
			purchaseCallbackDelegate(info.status, info.productId, message);
		}
	}
		
	protected void SetRepoCurrency(string currencyName) { 
		gaReportingCurrency = currencyName;
	}
	
	/// <summary>
	/// Sends two events for one purchase. The first counts the item in the fake currency: scrap
	/// amount for scrap, 1 otherwise. The second gives its value in cents in the reporting
	/// currency.
	/// </summary>
	protected void TrackPurchase(string productId, string receiptId) {
		string Store;
		if (string.IsNullOrEmpty(storeIdGa)) {
			Store = typeName;
		} else {
			Store = storeIdGa;
		}
		
		string ItemType;
		int current;
		
		// FAKE CURRENCY
		if (IsMechanicalScrap(productId)) {
			current = GetProductAmount(productId);
			ItemType = "Mechanical";
		} else if (IsElectricalScrap(productId)) {
			current = GetProductAmount(productId);
			ItemType = "Electrical";
		} else {
			current = 1;
			ItemType = "Other";
		}
		PlayerTracker.Purchase(Store, ItemType, FAKE_CURRENCY, current);

		// REAL CURRENCY
		int repoValue;
		// Ids with no size text, such as the respawn SKU, report a value of 1.
		if (productId.Contains(PILE_ID_TEXT)) {
			repoValue = PILE_REPO_VALUE;
		} else if (productId.Contains(MOUND_ID_TEXT)) {
			repoValue = MOUND_REPO_VALUE;
		} else if (productId.Contains(MOUNTAIN_ID_TEXT)) {
			repoValue = MOUNTAIN_REPO_VALUE;
		} else {
			repoValue = 1;
		}
		PlayerTracker.Purchase(Store, ItemType, gaReportingCurrency, repoValue);
		
		// Wappier data
		if (gaReportingCurrency == DEFAULT_REPO_CURRENCY) {
			WappierData = true;
			WappierCurrency = gaReportingCurrency;
			WappierPrice = (float) repoValue / 100.0f;
			WappierReceiptId = receiptId;
		}
	}
	
	/// <summary>
	/// Ids that get no localization key are only logged, not added. These are in-game ids other
	/// than SKU_R1 and ids with no size text.
	/// </summary>
	protected void SetupProducts(Dictionary<string, MKStoreKitProduct> products) {
		ClearProducts();
		if (products.Count > 0) {
			foreach (var productId in products.Keys) {
				string localizationKey = null;
				ProdMask mask = ProdMask.None;

				if (IsInGameProduct(productId)) {
					if (productId == SKU_R1) {
						mask |= ProdMask.InGame | ProdMask.SingleItem;
						localizationKey = "button.respawn";
					}
				} else {
					bool isMech = IsMechanicalScrap(productId);
					bool isElec = IsElectricalScrap(productId);
					if (isMech) { 
						mask |= ProdMask.Mechanical | ProdMask.Scarp;
					}
					if (isElec) { 
						mask |= ProdMask.Electrical | ProdMask.Scarp;
					}
					if (IsPile(productId)) {
						// An id that has a size but is neither mechanical nor electrical uses its
						// own id as the localization key, and its mask holds only the size flag.
						localizationKey = isMech ? "menu.mech1" : isElec ? "menu.electrical1" : productId;
						mask |= ProdMask.Pile;
					} else if (IsMound(productId)) {
						localizationKey = isMech ? "menu.mech2" : isElec ? "menu.electrical2" : productId;
						mask |= ProdMask.Mound;
					} else if (IsMountain(productId)) {
						localizationKey = isMech ? "menu.mech3" : isElec ? "menu.electrical3" : productId;
						mask |= ProdMask.Mountain;
					}
				}
				
				if (localizationKey != null) {
					var product = products[productId];
					AddProduct(product, localizationKey, mask);
				} else if (A.Log) {
					Debug.LogWarning("STORE has un-indentified product=" + productId);
				}
			}
		}
	}
	
	// only adding valid and latest products
	private static void AddProduct(MKStoreKitProduct product, string localizationKey, ProdMask mask) {
		// Amount is parsed from the description before any revision check, so skipped products
		// still log their amount.
		int amount = ParseProductAmount(product.description);
		string newRev = GetRevision(product.productId);
		string existingProductId;
		if (validProducts.TryGetValue(mask, out existingProductId)) {
			// skipping older version of the product id
			string existingRev = GetRevision(existingProductId);
			// Revisions compare as strings, so only a strictly greater one replaces the stored id;
			// "002" over "001" replaces, while an equal "001" is skipped.
			if (newRev.CompareTo(existingRev) < 1) {
				if (A.Log) {
					Debug.Log("STORE SKIP Product id=" + product.productId + " lkey=" + localizationKey + " productAmount=" + amount + " mask=" + AsString(mask) + " price=" + product.price);
				}
				return;
			}
			if (A.Log) {
				Debug.LogWarning("STORE REMOVE older Product id=" + existingProductId);
			}
			// The older id leaves products and amounts, but its titleKeys entry stays.
			products.Remove(existingProductId);
			amounts.Remove(existingProductId);
			validProducts[mask] = product.productId;
		} else {
			validProducts.Add(mask, product.productId);
		}
		
		products.Add(product.productId, product);

		if (amounts.ContainsKey(product.productId)) {
			amounts[product.productId] = amount;
		} else {
			amounts.Add(product.productId, amount);
		}
		
		// Looks up the key among existing values, so a second id sharing a localization key is
		// assigned by index and a new key is added.
		if (titleKeys.ContainsValue(localizationKey)) {
			titleKeys[product.productId] = localizationKey;
		} else {
			titleKeys.Add(product.productId, localizationKey);
		}
	}
	
	/// <summary>
	/// Returns the segment after the last dot, such as "001" from "tg01.scrap.electrical.100.001",
	/// or "000" when the id has no dot.
	/// </summary>
	private static string GetRevision(string productId) {
		var parts = productId.Split('.');
		if (parts == null || parts.Length == 1) {
			return "000";
		}
		var revision = parts[parts.Length-1];
		return revision;
	}
	
	/// <summary>
	/// Builds a readable mask such as "Scarp+Pile+Mechanical" for logging. InGame and SingleItem
	/// are not listed, so the respawn mask prints as "None".
	/// </summary>
	private static string AsString(ProdMask mask) {
		var sb = new System.Text.StringBuilder();
		if ((mask & ProdMask.Scarp) == ProdMask.Scarp) {
			sb.Append(ProdMask.Scarp).Append('+');
		}
		if ((mask & ProdMask.Pile) == ProdMask.Pile) {
			sb.Append(ProdMask.Pile).Append('+');
		}
		if ((mask & ProdMask.Mound) == ProdMask.Mound) {
			sb.Append(ProdMask.Mound).Append('+');
		}
		if ((mask & ProdMask.Mountain) == ProdMask.Mountain) {
			sb.Append(ProdMask.Mountain).Append('+');
		}
		if ((mask & ProdMask.Electrical) == ProdMask.Electrical) {
			sb.Append(ProdMask.Electrical).Append('+');
		}
		if ((mask & ProdMask.Mechanical) == ProdMask.Mechanical) {
			sb.Append(ProdMask.Mechanical).Append('+');
		}
		if (sb.Length == 0) {
			sb.Append(ProdMask.None);
		} else {
			// Drops the trailing '+' left after the last appended flag.
			sb.Length--; // remove last plus
		}
		return sb.ToString();
	}
	
	private static void ClearProducts() {
		products.Clear();
		amounts.Clear();
		titleKeys.Clear();
		validProducts.Clear();
	}
	
	/// <summary>
	/// Takes the first word that starts with a digit and parses as an int; "Electrical Scrap 200
	/// pieces" gives 200. A word that fails to parse resets amount to 0 and the search goes on.
	/// </summary>
	private static int ParseProductAmount(string description) {
		var words = description.Split(' ');
		int amount = 0;
		foreach (var word in words) {
			if (word.Length > 0) {
				char c = word[0];
				if (char.IsNumber(c)) {
					// only try convert numbers
					if (int.TryParse(word, out amount)) {
						// found amount
						break;
					}
				}
			}
		}
		return amount;
	}
		
	/// <summary>
	/// Builds a product with the description layout that ParseProductAmount reads, so the amount
	/// passed in comes back from GetProductAmount.
	/// </summary>
	public static MKStoreKitProduct CreateProduct(string productId, string price, string currency, string scrapType, int amount) {
		var ret = new MKStoreKitProduct(productId);
		ret.price = price + " " + currency;
		ret.title = scrapType + " Scrap Pile";
		ret.description = scrapType + " Scrap " + amount + " pieces";
		ret.type = "consumable";
		return ret;
	}
}
