/*
 * MKStoreKitWrapper adapts the static MKStoreKit API to the AbstractStore interface.
 * CreateInstance always hands back one shared wrapper and resets IsInitialized on each call.
 * Purchases are forwarded to MKStoreKit. Incoming MKStoreKit purchases and product dictionaries
 * are converted into MKStoreKitPurchase and MKStoreKitProduct objects before reaching the base
 * class.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MKStoreKitWrapper: AbstractStore
{
  static MKStoreKitWrapper instance = null;

  MKStoreKitWrapper()
  {
    storeIdGa = "AppleS";
  }

  static public MKStoreKitWrapper CreateInstance()
  {
    if (instance == null)
      instance = new MKStoreKitWrapper();

    // Initialization state is reset even when the existing instance is reused, so callers must
    // wait for FillProducts again.
    instance.IsInitialized = false;
    return instance;
  }

  public override void Initialize(StorePurchase.StoreInitializeDelegate storeInitializeDelegate, StorePurchase.PurchaseCallbackDelegate purchaseCallbackDelegate)
  {
  }

  public override void BeginPurchase(string productId)
  {
    MKStoreKit.BeginPurchase(productId);
  }

  public void MKStoreKitPurchaseComplete(MKStoreKit.Purchase extPurchase)
  {
    MKStoreKitPurchase purchase = new MKStoreKitPurchase(extPurchase.productId,
      extPurchase.status, extPurchase.receiptId);

    // A null message signals success; a failed purchase carries a message naming the product.
    string message = extPurchase.status ? null :
      string.Format("Purchase failed for product: '{0}'", extPurchase.productId);

    PurchaseComplete(purchase, message);
  }

  /// <summary>
  /// Its signature matches productInfoEvent. It copies every product, hands the set to
  /// SetupProducts, and only then marks the store initialized and reports success.
  /// </summary>
  private void FillProducts(Dictionary<string, MKStoreKit.Product> extProducts)
  {
    Debug.LogWarning("MKStoreKitWrapper.FillProducts count = " + extProducts.Count);
    Dictionary<string, MKStoreKitProduct> products = new Dictionary<string, MKStoreKitProduct>();
    foreach (var productId in extProducts.Keys)
    {
      MKStoreKit.Product extProduct = extProducts[productId];
      products.Add(productId, CreateProduct(productId, extProduct));
    }

    SetupProducts(products);
    IsInitialized = true;
    if (storeInitializeDelegate != null)
      storeInitializeDelegate(true, null);
  }

  protected MKStoreKitProduct CreateProduct(string productId, MKStoreKit.Product extProduct)
  {
    MKStoreKitProduct product = new MKStoreKitProduct(productId);
    product.price = extProduct.price;
    product.title = extProduct.title;
    product.description = extProduct.description;
    product.purchased = extProduct.purchased;
    product.type = extProduct.type;
    product.count = extProduct.count;

    return product;
  }
}
