/*
 * Relays OpenIAB billing events to a StoreAndroidBase that is supplied through SetStore. OnEnable
 * subscribes eight handlers to static OpenIABEventManager events and OnDisable removes the same
 * eight. Billing-support and inventory results update the store's supported flag and reason, then
 * hand any inventory to the store's FillProducts one frame later. A successful purchase is
 * consumed one frame later, and only the consume result or a purchase failure is reported back to
 * the store.
 */
using OnePF;
using System.Collections;
using UnityEngine;

public class OpenIABCallback : MonoBehaviour {
	/// <summary>
	/// Set by SetStore; every handler dereferences it with no null check, so SetStore must run
	/// before any billing event arrives.
	/// </summary>
	private StoreAndroidBase storeImpl;

	void Awake() {
		if (A.Log) Debug.Log("OpenIABCallback.Awake");
	}

	public void SetStore(StoreAndroidBase store) {
		this.storeImpl = store;
	}

	void Start () {
        if (A.Log) Debug.Log("OpenIABCallback.Start");
	}

	void OnEnable() {
		if(A.Log) Debug.Log ("OpenIABCallback.OnEnable");

		// The events are static and keep a reference to this component, so each += here needs the
		// matching -= in OnDisable.
		OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}

    void OnDisable() {
        OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

    private void billingSupportedEvent() {
        if (A.Log) Debug.Log("billingSupportedEvent");
        storeImpl.BillingSupported = true;
        storeImpl.BillingNotSupportedReason = null;
		// No inventory exists on this path, so FillProducts receives null.
		StartCoroutine (fillProducts (null));
    }

    private void billingNotSupportedEvent(string error) {
		if (A.Log) Debug.Log("billingNotSupportedEvent: " + error);
		storeImpl.BillingSupported = false;
        storeImpl.BillingNotSupportedReason = error;
		StartCoroutine (fillProducts (null));
    }

    private void queryInventorySucceededEvent(Inventory inventory) {
        if (A.Log) Debug.Log("queryInventorySucceededEvent");
        if (A.Log) Debug.Log("Inventory: " + inventory.ToString());
        // A successful query marks billing as supported even if no billing-supported event set it
        // earlier.
        if (!storeImpl.BillingSupported) {
            storeImpl.BillingSupported = true;
            storeImpl.BillingNotSupportedReason = null;
        }
        StartCoroutine(fillProducts(inventory));
    }

    private void queryInventoryFailedEvent(string error) {
        if (A.Log) Debug.Log("queryInventoryFailedEvent: " + error);
        storeImpl.BillingSupported = false;
        storeImpl.BillingNotSupportedReason = error;
        StartCoroutine(fillProducts(null));
    }

    private void purchaseSucceededEvent(Purchase purchase) {
        if (A.Log) Debug.Log("purchaseSucceededEvent");
        if (A.Log) Debug.Log("Purchase: " + purchase.ToString());
        if (A.Log) Debug.Log("JSON    : " + purchase.Serialize());
		// The store is not told of the purchase yet; PurchaseCompleted runs only after the consume
		// succeeds.
		StartCoroutine(consumeProduct(purchase));
    }

    private void purchaseFailedEvent(int errorCode, string errorMessage) {
        if (A.Log) Debug.Log("purchaseFailedEvent " + errorCode + ": " + errorMessage);
		storeImpl.PurchaseFailed(errorCode, errorMessage);
    }

    private void consumePurchaseSucceededEvent(Purchase purchase) {
        if (A.Log) Debug.Log("consumePurchaseSucceededEvent");
        if (A.Log) Debug.Log("Purchase: " + purchase.ToString());
        if (A.Log) Debug.Log("JSON    : " + purchase.Serialize());
		storeImpl.PurchaseCompleted(purchase);
    }

    private void consumePurchaseFailedEvent(string error) {
        if (A.Log) Debug.Log("consumePurchaseFailedEvent: " + error);
        // Consume failures carry no error code, so -1 is passed to share PurchaseFailed with
        // purchase failures.
        storeImpl.PurchaseFailed(-1, error);
    }

	/// <summary>
	/// yield return null delays FillProducts by one frame, so it runs from the coroutine instead of
	/// inside the event handler.
	/// </summary>
	IEnumerator fillProducts(Inventory inventory) {
		yield return null;
		if (A.Log) Debug.Log("call storeImpl.fillProducts, inventory=" + inventory);
		storeImpl.FillProducts(inventory);
	}

	/// <summary>
	/// Delays the consume call by one frame, in the same way fillProducts delays FillProducts.
	/// </summary>
	IEnumerator consumeProduct(Purchase purchase) {
		yield return null;
		if (A.Log) Debug.Log("consumeProduct: " + purchase.Sku);
		OpenIAB.consumeProduct(purchase);
	}
}
