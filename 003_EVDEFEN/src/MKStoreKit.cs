/*
 * A single MKStoreKit component holds product data and raises store events, with every public
 * entry point static. The private Instance getter creates a hidden "__MKStoreKit" GameObject on
 * first use. Its OnEnable registers it as the singleton, keeps it across scene loads, and calls
 * Connect, which passes an empty string to ProductInfoCallback. That leaves Products as an empty
 * dictionary and fires productInfoEvent once. Purchase and restore results arrive as JSON strings,
 * are deserialized with JsonFx, refresh the product's purchased state and go out to subscribers.
 * The query methods each touch Instance, log the call they describe and return a fixed default.
 */
using System;
using System.Collections.Generic;
using JsonFx.Json;
using UnityEngine;

public class MKStoreKit: MonoBehaviour
{
  /// <summary>
  /// One purchasable item; count stays -1 unless the item is consumable.
  /// </summary>
  public class Product
  {
    public string price;
    public string title;
    public string description;
    public bool purchased;
    public string type;
    public int count = -1;

    /// <summary>
    /// Builds a Product for each entry of a product-id to attribute-map dictionary, copying only
    /// the price, title, description and type keys and ignoring any other key.
    /// </summary>
    public static Dictionary<string, Product> GetProductDictionary(Dictionary<string, object> data)
    {
      Dictionary<string, Product> dict = new Dictionary<string, Product>();
      // A null input gives an empty dictionary rather than null, so callers can always enumerate
      // the result.
      if (data == null)
      {
        Debug.LogError("ZERO.whaaaa?");
        return dict;
      }

      foreach (var pair in data)
      {
        var p = pair.Value as Dictionary<string, object>;

        var prod = new Product();
        foreach (var key in p.Keys)
        {
          switch (key)
          {
          case "price":
            prod.price = p["price"] as string;
            break;
          case "title":
            prod.title = p["title"] as string;
            break;
          case "description":
            prod.description = p["description"] as string;
            break;
          case "type":
            prod.type = p["type"] as string;
            break;
          }
        }
        // Ownership comes from the type: consumables own the item when the remaining count is
        // positive. With CanConsumeProduct returning -1 here, purchased is false. Any other type
        // leaves purchased false and count -1.
        if (prod.type == "consumable")
        {
          prod.count = MKStoreKit.CanConsumeProduct(pair.Key, 0);
          prod.purchased = (prod.count > 0);
        }
        else if (prod.type == "nonconsumable")
          prod.purchased = MKStoreKit.IsProductPurchased(pair.Key);
        else if (prod.type == "subscription")
          prod.purchased = MKStoreKit.IsSubscriptionActive(pair.Key);
        dict[pair.Key] = prod;
      }
      return dict;
    }
  }

  public class Purchase
  {
    public string productId;
    public bool status;
    public string receiptId;

    public Purchase()
    {
    }

    /// <summary>
    /// Reads productId, status and receiptId from a parsed JSON object; status must be a boxed bool
    /// or the cast throws.
    /// </summary>
    public Purchase(object obj)
    {
      var p = obj as Dictionary<string, object>;
      productId = p["productId"] as string;
      status = (bool)p["status"];
      receiptId = p["receiptId"] as string;
    }
  }

  static private MKStoreKit instance = null;

  static public event Action<Dictionary<string, Product>> productInfoEvent;
  static private event Action<Purchase> purchaseEvent;

  /// <summary>
  /// Touches Instance first so the singleton exists before anyone waits for purchases. A delegate
  /// already in the invocation list is not added again, so repeated subscription from re-enabled
  /// objects fires once per purchase.
  /// </summary>
  static public event Action<Purchase> PurchaseEvent
  {
    add
    {
      if (Instance == null)
        Debug.LogError("whaaaa?");
      if (purchaseEvent == null)
      {
        Debug.Log("MKStoreKit installed FIRST purchase event callback");
        purchaseEvent += value;
      }
      else
      {
        foreach (var temp in purchaseEvent.GetInvocationList())
        {
          if (temp == value)
          {
            Debug.Log("MKStoreKit purchase event callback ALREADY installed");
            return;
          }
        }
        Debug.Log("MKStoreKit installed NEW purchase event callback");
        purchaseEvent += value;
      }


    }
    remove
    {
      Debug.Log("MKStoreKit REMOVED purchase event callback");
      purchaseEvent -= value;
    }
  }

  static public event Action<bool> restoreEvent;

  // Purchaseable items
  static public Dictionary<string, Product> Products
  {
    get;
    private set;
  }

  static private MKStoreKit Instance
  {
    get
    {
      if (instance == null)
      {
        Debug.LogWarning("MKStoreKit AddComponent start");
        var go = new GameObject("__MKStoreKit");
        instance = go.AddComponent<MKStoreKit>();
        Debug.LogWarning("MKStoreKit AddComponent end");
      }

      return instance;
    }
  }

  /// <summary>
  /// Accepts the first component and re-accepts the same one; any other instance is refused.
  /// </summary>
  static private bool SetInstance(MKStoreKit inst)
  {
    if ((instance != null) && (instance != inst))
      return false;

    instance = inst;

    return true;
  }

  void OnEnable()
  {
    Debug.LogWarning("MKStoreKit OnEnable start");
    // A second MKStoreKit component removes itself so only one object receives callbacks. When
    // Instance creates the component, Unity runs OnEnable inside AddComponent, before the field is
    // assigned, so SetInstance sees null and accepts it.
    if (!SetInstance(this))
    {
      DestroyImmediate(this);
      return;
    }
    
    DontDestroyOnLoad(gameObject);
  
    Connect(gameObject.name);
    Debug.LogWarning("MKStoreKit OnEnable end");
  }

	/// <summary>
	/// Reduces a product id to a key from its last dot-separated part, lowercased, without leading
	/// or trailing digits. "a.b.Gems100" gives "gems100", then "gems". An id with no dot uses the
	/// whole string, because LastIndexOf returns -1. An all-digit part such as "123" fails the
	/// match and is returned unchanged.
	/// </summary>
	static public string ConsumableName(string productId)
	{
		if (string.IsNullOrEmpty(productId))
			return string.Empty;

		string name = productId.Substring(productId.LastIndexOf('.') + 1).ToLower();
		var match = new System.Text.RegularExpressions.Regex("[0-9]*([^0-9]+)[0-9]*").Match(name);
		if (match.Success)
			name = match.Groups[1].Value;
    
    return name;
	}

  void PurchaseCompleteCallback(string purchaseInfo)
  {
    // Without listeners or loaded products the purchase is dropped and its state is not refreshed.
    if ((purchaseEvent == null) || (Products == null))
    {
      Debug.LogWarning("no one listening for purchase event");
      return;
    }

    Purchase p = JsonReader.Deserialize<Purchase>(purchaseInfo);
    // A failed purchase is only logged; it still refreshes the product and reaches listeners with
    // status false.
    if (!p.status)
      Debug.Log ("Purchase-Failed");

    // Ids not in Products are ignored and raise no event.
    if (!Products.ContainsKey(p.productId))
      return;

    var prod = Products[p.productId];
    if (prod.type == "consumable")
    {
      prod.count = MKStoreKit.CanConsumeProduct(p.productId, 0);
      prod.purchased = (prod.count > 0);
    }
    else if (prod.type == "nonconsumable")
      prod.purchased = IsProductPurchased(p.productId);
    else if (prod.type == "subscription")
      prod.purchased = IsSubscriptionActive(p.productId);

    purchaseEvent(p);
  }

  void RestoreCompleteCallback(string restoreInfoJson)
  {
    if (restoreEvent == null)
    {
      Debug.LogWarning("no one listening for restore event");
      return;
    }

    // Restore listeners are one-shot: they are cleared after the call, so each
    // RestorePreviousTransactions call must register again.
    bool restoreInfo = JsonReader.Deserialize<bool>(restoreInfoJson);
    restoreEvent(restoreInfo);
    restoreEvent = null;
  }
  
  void ProductInfoCallback(string productInfoJson)
  {
    // Null or empty JSON yields an empty product dictionary, which still notifies
    // productInfoEvent.
    if ((productInfoJson == null) || (productInfoJson.Length == 0))
      Products = new Dictionary<string, Product>();
    else
    {
      var productInfo = JsonReader.Deserialize<Dictionary<string, object>>(productInfoJson);
      Products = Product.GetProductDictionary(productInfo);
    }
  
    if (productInfoEvent != null)
    {
      productInfoEvent(Products);
      // Cleared after firing, so a product-info subscriber is called at most once per load.
      productInfoEvent = null;
    }
  }
  
  static public bool IsProductPurchased(string productId)
  {
		if (Instance == null)
		{
			Debug.LogError("No store singleton?");
			return false;
		}

    Debug.Log("_MKSKIsProductPurchased()");
    return false;
  }

  static public void BeginPurchase(string productId)
  {
		if (Instance == null)
		{
			Debug.LogError("How can this be?");
			return;
		}

    Debug.Log(string.Format("_MKSKPurchase({0})", productId));
  }

  static public string PricesDictionary()
  {
		if (Instance == null)
		{
			Debug.LogError("How can this be?");
			return string.Empty;
		}

    Debug.Log("_MKSKPricesDictionary()");

    return string.Empty;
  }

  static public string PurchasableDescriptions()
  {
		if (Instance == null)
		{
			Debug.LogError("How can this be?");
			return string.Empty;
		}

    Debug.Log("_MKSKPurchasableDescriptions()");
    return string.Empty;
  }

  static public void RestorePreviousTransactions(Action<bool> action)
  {
		if (Instance == null)
		{
			Debug.LogError("How can this be?");
			return;
		}

    restoreEvent += action;
    Debug.Log("_MKSKRestorePreviousTransactions()");
  }

  static public int AddConsumableProduct(string productId, int quantity)
  {
    if (Instance == null)
    {
      Debug.LogError("How can this be?");
      return -1;
    }

    var key = ConsumableName(productId);
    
    // Logs a consume call under the ConsumableName key with the quantity negated. ConsumeProduct,
    // by contrast, logs the raw productId.
    Debug.Log(string.Format("_MKSKConsumeProduct('{0}',{1})", key, -quantity));
    return -1;
  }

  static public int CanConsumeProduct(string productId, int quantity)
  {
    if (Instance == null)
    {
      Debug.LogError("How can this be?");
      return -1;
    }
    
    var key = ConsumableName(productId);
   
    Debug.Log(string.Format("_MKSKCanConsumeProduct('{0}',{1})", key, quantity));
    return -1;
  }

  static public int ConsumeProduct(string productId, int quantity)
  {
    if (Instance == null)
    {
      Debug.LogError("How can this be?");
      return -1;
    }

    Debug.Log(string.Format("_MKSKConsumeProduct('{0}',{1})", productId, quantity));
    return -1;
  }

  static public bool IsSubscriptionActive(string productId)
   {
		if (Instance == null)
		{
			Debug.LogError("How can this be?");
			return false;
		}

     Debug.Log(string.Format("_MKSKIsSubscriptionActive('{0}')", productId));

    return false;
   }

  // Private

  void Connect(string name)
  {
    Debug.Log(string.Format("FAKED _MKSKConnect('{0}')", name));
    ProductInfoCallback(string.Empty);
  }
}
