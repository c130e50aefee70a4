/*
 * Simulated store that drives initialization and purchases through a helper component on a
 * GameObject rather than a real shop. Initialize registers seven fixed products and keeps the
 * caller's delegates. InitializeDone and PurchaseDone are the public entry points that pass
 * results on to the initialize delegate or to the base PurchaseComplete.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TestStore : AbstractStore  {

	private const string Currency = "€";
	private const int PILE_AMOUNT = 500;
	private const int MOUND_AMOUNT = 2500;
	private const int MOUNTAIN_AMOUNT = 7500;
	
	private readonly TestStoreHelper helper;

	public TestStore(TestStoreHelper helper)
	:base(){
		storeIdGa = "DemoS";
		reportGaPurchases = false;
		
		helper.storeId = storeIdGa;
		this.helper = helper;
	}
	private static string PILE_VALUE = "0.89";
	private static string MOUND_VALUE = "3.59";
	private static string MOUNTAIN_VALUE = "8.99";


	public static TestStore CreateInstance(GameObject parent)
	{
		// AddComponent attaches a new helper to the given object, so each call adds another helper
		// component.
		TestStore test = new TestStore(parent.AddComponent<TestStoreHelper>());
		if(A.Log)Debug.LogWarning("Created TestStore with GameObject helper : "+test.helper.gameObject.FullName());
		return test;
	}
	
	
	
	public override void Initialize(StorePurchase.StoreInitializeDelegate storeInitializeDelegate, StorePurchase.PurchaseCallbackDelegate purchaseCallbackDelegate)
	{
		if(A.Log)Debug.Log("+++ TestStore.Initialize IsInitialized="+IsInitialized+(storeInitializeDelegate!=null ? " OK":" NULL")+" delegate");
		//安全のためにチェック
		if(!IsInitialized){
			SetupProducts(CreateTestProducts());

			this.storeInitializeDelegate = storeInitializeDelegate;
			this.purchaseCallbackDelegate = purchaseCallbackDelegate;
			this.IsInitialized = true;
			
			// Without an initialize delegate the helper is never started, yet the store still
			// counts as initialized.
			if (storeInitializeDelegate != null){
				helper.InitializeStart(this, true);
			}
		}
		
	}
	
	public override void BeginPurchase(string productId)
	{
		if (A.Log) Debug.Log("+++ TestStore.BeginPurchase productId="+productId);
		// The purchase record is handed to the helper, which carries the purchase from here.
		MKStoreKitPurchase purchase = new MKStoreKitPurchase(productId, true, string.Empty);
		helper.PurchaseStart(this, purchase);
	}
	
	public void InitializeDone(bool status)
	{
		if(A.Log)Debug.Log("+++ TestStore.InitializeDone status="+status+((storeInitializeDelegate!=null) ? " OK":" NULL")+" delegate");
		if (this.storeInitializeDelegate != null)
		{
			// A null message is passed whatever the status.
			this.storeInitializeDelegate(status, null);
		}
	}
	
	public void PurchaseDone(MKStoreKitPurchase purchase)
	{
		// A successful purchase with no receipt gets a generated one: a GUID in "N" format is 32
		// hex digits without hyphens, upper-cased, e.g. 3F2504E04F8911D39A0C0305E82C3301.
		if (purchase.status && string.IsNullOrEmpty(purchase.receiptId))
		{
			purchase.receiptId = Guid.NewGuid().ToString("N").ToUpper();
		}
		if(A.Log)Debug.Log("+++ TestStore.PurchaseDone purchase="+purchase+ " receiptId="+purchase.receiptId);
		this.PurchaseComplete(purchase, null);
	}
	private Dictionary<string, MKStoreKitProduct> CreateTestProducts()
	{
		Dictionary<string, MKStoreKitProduct> products = new Dictionary<string, MKStoreKitProduct>();
		
		string category="Mechanical";
		
		// Dictionary.Add throws if two SKU constants share a value, so each SKU must be distinct.
		products.Add(SKU_M1, CreateProduct(SKU_M1, PILE_VALUE, Currency, category, PILE_AMOUNT));
		products.Add(SKU_M2, CreateProduct(SKU_M2, MOUND_VALUE, Currency, category, MOUND_AMOUNT));
		products.Add(SKU_M3, CreateProduct(SKU_M3, MOUNTAIN_VALUE, Currency, category, MOUNTAIN_AMOUNT));
		
		category="Electrical";
		
		products.Add(SKU_E1, CreateProduct(SKU_E1, PILE_VALUE, Currency, category, PILE_AMOUNT));
		products.Add(SKU_E2, CreateProduct(SKU_E2, MOUND_VALUE, Currency, category, MOUND_AMOUNT));
		products.Add(SKU_E3, CreateProduct(SKU_E3, MOUNTAIN_VALUE, Currency, category, MOUNTAIN_AMOUNT));
		
		category="InGame";
		
		// The in-game product uses the lowest price but an amount of 1 instead of 500.
		products.Add(SKU_R1, CreateProduct(SKU_R1, PILE_VALUE, Currency, category, 1));

		return products;
	}	
}
