/*
 * Adapts OpenIAB on Android to the AbstractStore contract, with subclasses supplying the store key
 * and the SKU mapping. The constructor attaches an OpenIABCallback component to the parent object
 * and links it to this store. Initialize runs OpenIAB setup at most once per process, guarded by a
 * static flag. FillProducts, PurchaseCompleted and PurchaseFailed are public handlers for
 * inventory, purchase success and purchase failure. FillProducts works in two passes: a null
 * inventory starts a store query, and a real inventory builds the product table, consumes in-app
 * purchases and completes initialization through the stored delegate.
 */
using System;
using System.Collections.Generic;
using System.Text;
using OnePF;
using UnityEngine;

public abstract class StoreAndroidBase : AbstractStore
{
    /// <summary>
    /// Set false when setup throws and true on the already-initialized path; FillProducts reads it
    /// to choose between building products and clearing them.
    /// </summary>
    public bool BillingSupported;
    /// <summary>
    /// Once non-empty it is kept, because the catch block in Initialize only fills it while it is
    /// null or empty.
    /// </summary>
    public string BillingNotSupportedReason;
    protected OpenIABCallback proxy;
    /// <summary>
    /// Static, so it is shared by every instance and subclass. It is set before setup is attempted,
    /// so it stays true even if initStoreOnce throws.
    /// </summary>
    private static bool storeInitialized;
    protected string storeId;

    public abstract string GetKey();

    /// <summary>
    /// Each constructed store adds its own callback component to the parent.
    /// </summary>
    public StoreAndroidBase(GameObject parent)
    {
        this.proxy = parent.AddComponent<OpenIABCallback>();
        this.proxy.SetStore(this);
    }

    /// <summary>
    /// Does nothing once IsInitialized is true. The first call in the process stores both delegates
    /// and starts OpenIAB, and its init delegate fires later from FillProducts, or at once with
    /// false if setup throws. Any later call marks the store initialized and reports success
    /// immediately.
    /// </summary>
    public override void Initialize(StorePurchase.StoreInitializeDelegate storeInitializeDelegate, StorePurchase.PurchaseCallbackDelegate purchaseCallbackDelegate)
    {
        if (A.Log)
        {
            UnityEngine.Debug.Log("Initialize STORE " + storeId + " : IsInitialized=" + IsInitialized + " : storeInitialized=" + storeInitialized);
        }
        if (!IsInitialized)
        {
            this.purchaseCallbackDelegate = purchaseCallbackDelegate;
            if (!storeInitialized)
            {
                StoreAndroidBase.storeInitialized = true;
                this.storeInitializeDelegate = storeInitializeDelegate;
                try
                {
                    this.initStoreOnce(this.storeId);
                }
                catch (System.Exception e)
                {
                    // Without an init delegate the exception is swallowed and neither the reason
                    // nor BillingSupported changes.
                    if (storeInitializeDelegate != null)
                    {
                        if (string.IsNullOrEmpty(BillingNotSupportedReason) == true)
                        {
                            this.BillingNotSupportedReason = e.Message ?? e.GetType().FullName;
                        }
                        if (A.Log)
                        {
                            UnityEngine.Debug.LogWarning("StoreAndroidBase.initStoreOnce failed: " + BillingNotSupportedReason);
                        }
                        this.BillingSupported = false;
                        if (storeInitializeDelegate != null)
                        {
                            storeInitializeDelegate(this.BillingSupported, this.BillingNotSupportedReason);
                        }
                    }
                }
            }
            else
            {
                // This path neither stores the init delegate in the field nor queries products, so
                // FillProducts later has no delegate from this call.
                IsInitialized = true;
                BillingSupported = true;
                if (storeInitializeDelegate != null)
                {
                    storeInitializeDelegate(this.BillingSupported, this.BillingNotSupportedReason);
                }
            }
        }
    }

    /// <summary>
    /// Kept because the failure handler receives only an error code and message, not the product.
    /// </summary>
    private string lastProductId;

    public override void BeginPurchase(string productId)
    {
        this.lastProductId = productId;
        if (A.Log)
        {
            UnityEngine.Debug.Log("BeginPurchase for: " + productId + " proxy " + this.proxy);
        }
        OpenIAB.purchaseProduct(productId, string.Empty);
    }

    public void PurchaseCompleted(Purchase purchase)
    {
        string productId = purchase.Sku;
        string receiptId = purchase.OrderId;

        if (A.Log)
        {
            UnityEngine.Debug.Log("PurchaseCompleted productId: " + productId + " receiptId: " + receiptId);
        }
        // Tracking runs before the caller is notified, and it runs even when no callback is set.
        TrackPurchase(productId, receiptId);
        if (this.purchaseCallbackDelegate != null)
        {
            if (A.Log)
            {
                UnityEngine.Debug.Log("CALL purchaseCallbackDelegate (success) productId: " + productId);
            }
            this.purchaseCallbackDelegate(true, productId, null);
        }
        else if (A.Log)
        {
            UnityEngine.Debug.LogWarning("purchaseCallbackDelegate NOT SET");
        }
    }

    public void PurchaseFailed(int errorCode, string errorMessage)
    {
        // This is the product from the most recent BeginPurchase, or null if none has been
        // started.
        var productId = this.lastProductId;

        if (A.Log)
        {
            UnityEngine.Debug.Log("PurchaseFailed " + errorCode + ": " + errorMessage);
        }
        if (this.purchaseCallbackDelegate != null)
        {
            if (A.Log)
            {
                UnityEngine.Debug.Log("CALL purchaseCallbackDelegate (failed) productId: " + productId);
            }
            string errorText;
            // These two codes yield a null error text, so the caller sees a failure without a
            // message. Any other code gives "code: message"; for example, 7 with "x" gives "7: x".
            if (errorCode == -1005 || errorCode == 6)
            {
                errorText = null;
            }
            else
            {
                errorText = errorCode + ": " + errorMessage;
            }
            this.purchaseCallbackDelegate(false, productId, errorText);
        }
        else if (A.Log)
        {
            UnityEngine.Debug.LogWarning("purchaseCallbackDelegate NOT SET");
        }
    }

    public void FillProducts(Inventory inventory)
    {
        if (A.Log)
        {
            UnityEngine.Debug.Log("FillProducts STORE " + storeId + " : IsInitialized=" + IsInitialized + " : storeInitialized=" + storeInitialized + " : BillingSupported=" + BillingSupported);
        }
        // Only logged here; the reason is passed on unchanged in the final delegate call.
        if (BillingNotSupportedReason != null)
        {
            if (A.Log)
            {
                UnityEngine.Debug.Log("BillingNotSupportedReason=" + BillingNotSupportedReason);
            }
        }

        if (this.BillingSupported)
        {
            // A null inventory only starts the query and returns early. Initialization completes
            // only on a later call that passes an inventory.
            if (inventory == null)
            {
                this.queryInventoryFromStore();
                return;
            }
            else
            {
                var tmpProducts = this.CreateProducts(inventory);
                this.SetupProducts(tmpProducts);
                List<Purchase> purchaseList = inventory.GetAllPurchases();
                if (A.Log)
                {
                    UnityEngine.Debug.Log("GetAllPurchases count=" + purchaseList.Count);
                }
                foreach (Purchase purchase in purchaseList)
                {
                    // Only in-app items are consumed, so they can be bought again. Purchases of
                    // any other item type are left as they are.
                    if (purchase.ItemType == "inapp")
                    {
                        if (A.Log)
                        {
                            UnityEngine.Debug.Log("OpenIAB.consumeProduct: " + purchase);
                        }
                        OpenIAB.consumeProduct(purchase);
                    }
                }
            }
        }
        else
        {
            // Clears inherited product data so no stale prices or titles remain while billing is
            // unavailable.
            products = null;
            amounts.Clear();
            titleKeys.Clear();
        }

        // Reached both with a real inventory and when billing is unsupported.
        IsInitialized = true;
        if (storeInitializeDelegate != null)
        {
            storeInitializeDelegate(BillingSupported, BillingNotSupportedReason);
        }
    }

    protected void mapSku(string sku, string storeId, string storeSku)
    {
        if (A.Log)
        {
            UnityEngine.Debug.Log(string.Format("map sku '{0}' store {1} -> '{2}'", sku, storeId, storeSku));
        }
        OpenIAB.mapSku(sku, storeId, storeSku);
    }

    protected static void CreateInstanceBase(GameObject parent)
    {
        // The manager is looked up by name and created only if none exists, so repeated store
        // creation shares one manager.
        var go = GameObject.Find("OpenIABEventManager");
        if (go == null)
        {
            if (A.Log)
            {
                UnityEngine.Debug.Log("StoreAndroidBase.AddComponent: OpenIABEventManager");
            }
            go = new GameObject("OpenIABEventManager");
            go.AddComponent<OpenIABEventManager>();
        }
    }

    protected void queryInventoryFromStore()
    {
        var skuList = getSkus();
        var sb = new StringBuilder("queryInventory:");
        foreach (var sku in skuList)
        {
            sb.Append(' ');
            sb.Append(sku);
        }
        if (A.Log)
        {
            UnityEngine.Debug.Log(sb);
        }
        OpenIAB.queryInventory(skuList);
    }

    /// <summary>
    /// SKUs without details in the inventory are skipped. Dictionary.Add throws if two details
    /// share a Sku.
    /// </summary>
    protected Dictionary<string, MKStoreKitProduct> CreateProducts(Inventory inventory)
    {
        var products = new Dictionary<string, MKStoreKitProduct>();
        var skus = getSkus();
        foreach (var sku in skus)
        {
            SkuDetails skuDetails = inventory.GetSkuDetails(sku);
            if (skuDetails != null)
            {
                if (A.Log)
                {
                    UnityEngine.Debug.Log(skuDetails);
                }
                var product = CreateProduct(skuDetails);
                products.Add(skuDetails.Sku, product);
            }
        }
        return products;
    }

    protected MKStoreKitProduct CreateProduct(SkuDetails skuDetails)
    {
        var product = new MKStoreKitProduct(skuDetails.Sku);
        product.price = safePrice(skuDetails.Price);
        product.title = skuDetails.Title;
        product.description = skuDetails.Description;
        product.type = skuDetails.ItemType;
        return product;
    }

    protected string[] getSkus()
    {
        // Returns the six inherited SKU values in a fixed order; the same list drives both the
        // inventory query and the product build.
        return new string[] { SKU_E1, SKU_E2, SKU_E3, SKU_M1, SKU_M2, SKU_M3 };
    }

    void initStoreOnce(string storeId)
    {
        Options options = new Options();
        // The only key registered is the subclass key under this store's id.
        options.verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
        options.storeKeys = new Dictionary<string, string> { { storeId, this.GetKey() } };
        // The SKU mapping is registered before OpenIAB.init is called.
        this.mapSkus(storeId);
        if (A.Log)
        {
            UnityEngine.Debug.Log("OpenIAB.init started");
        }
        OpenIAB.init(options);
    }

    protected abstract void mapSkus(string storeId);

    /// <summary>
    /// Flattens a JSON-like price into "value currency"; any other string is returned unchanged.
    /// Example: {"value":"0.99","currency":"USD"} splits into value, 0.99, ",", currency, USD,
    /// which gives "0.99 USD". The price must be non-null.
    /// </summary>
    string safePrice(string price)
    {
        if (price.Contains("{") || price.Contains("\n"))
        {
            price = price.Replace('\n', ' ').Replace('\r', ' ');
            var parts = price.Split(new[] { '{', '"', ':', '}' }, StringSplitOptions.RemoveEmptyEntries);
            string sprice = string.Empty;
            string cprice = string.Empty;
            // Scans every part, so if several parts contain "value" or "currency", the last match
            // wins.
            for (int i = 0; i < parts.Length; i++)
            {
                if (parts[i].Contains("value"))
                {
                    for (int j = i + 1; j < parts.Length; j++)
                    {
                        // A part made only of commas and spaces trims to empty, and the search
                        // moves on to the next part.
                        sprice = parts[j].Trim(new[] { ',' }).Trim(new[] { ' ' }).Trim(new[] { ',' }).Trim(new[] { ' ' });
                        if (sprice.Length > 0)
                        {
                            break;
                        }
                    }
                }
                else if (parts[i].Contains("currency"))
                {
                    for (int j = i + 1; j < parts.Length; j++)
                    {
                        cprice = parts[j].Trim(new[] { ',' }).Trim(new[] { ' ' }).Trim(new[] { ',' }).Trim(new[] { ' ' });
                        if (cprice.Length > 0)
                        {
                            break;
                        }
                    }
                }
            }
            // If no value was found, the input is returned with its newlines replaced by spaces.
            if (sprice.Length > 0)
            {
                if (A.Log)
                {
                    UnityEngine.Debug.Log("PRICE=" + price);
                }
                price = string.Format("{0} {1}", sprice, cprice);
                if (A.Log)
                {
                    UnityEngine.Debug.Log("FIXED=" + price);
                }
            }
        }
        return price;
    }
}
