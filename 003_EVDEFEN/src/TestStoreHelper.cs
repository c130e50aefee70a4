/*
 * Simulates store latency for TestStore by reporting initialization or purchase completion
 * callDelay seconds after the start call. While time runs, a coroutine waits with WaitForSeconds,
 * which follows scaled time. When Time.timeScale is zero, that wait would not advance, so the
 * request is stored in fields and Update checks unscaled realtimeSinceStartup instead. The fields
 * hold only one pending request at a time.
 */
using UnityEngine;
using System.Collections;

public class TestStoreHelper : MonoBehaviour
{
    public const float callDelay = 1.0f;

    public string storeId;

    /// <summary>
    /// Zero means nothing is pending; otherwise this is the real-time deadline.
    /// </summary>
    private float _callTime;

    private TestStore _store;
    private bool _status;
    private MKStoreKitPurchase _purchase;

    public void Update()
    {
        // Fires once: clearing _callTime and _store stops any repeat. A pending purchase is
        // reported instead of initialization whenever _purchase is set.
        if(this._store != null && this._callTime > 0 && Time.realtimeSinceStartup > this._callTime)
        {
            this._callTime = 0f;
            if(this._purchase != null)
            {
                if (A.Log)
                {
                    Debug.Log("*** TestStoreHelper.PurchaseDone");
                }
                this._store.PurchaseDone(this._purchase);
                this._purchase = null;
            }
            else
            {
                if (A.Log)
                {
                    Debug.Log("*** TestStoreHelper.InitializeDone");
                }
                this._store.InitializeDone(this._status);
            }
            this._store = null;
        }
    }

    public void InitializeStart(TestStore store, bool status)
    {
        if (A.Log)
        {
            Debug.Log("*** TestStoreHelper.InitializeStart");
        }
        if(Time.timeScale != 0)
        {
            StartCoroutine(this.InitializeDone(store, status));
        }
        else
        {
            this._status = status;
            this._store = store;
            this._callTime = Time.realtimeSinceStartup + TestStoreHelper.callDelay;
        }
    }

    public void PurchaseStart(TestStore store, MKStoreKitPurchase purchase)
    {
        if (A.Log)
        {
            Debug.Log("*** TestStoreHelper.PurchaseStart");
        }
        if(Time.timeScale != 0)
        {
            StartCoroutine(this.PurchaseDone(store, purchase));
        }
        else
        {
            // Overwrites any request already waiting in the fields.
            this._purchase = purchase;
            this._store = store;
            this._callTime = Time.realtimeSinceStartup + TestStoreHelper.callDelay;
        }
    }

    private IEnumerator InitializeDone(TestStore store, bool status)
    {
        if (A.Log)
        {
            Debug.Log("*** TestStoreHelper.InitializeDone");
        }
        yield return new WaitForSeconds(TestStoreHelper.callDelay);
        store.InitializeDone(status);
    }

    private IEnumerator PurchaseDone(TestStore store, MKStoreKitPurchase purchase)
    {
        if (A.Log)
        {
            Debug.Log("*** TestStoreHelper.PurchaseDone");
        }
        yield return new WaitForSeconds(TestStoreHelper.callDelay);
        store.PurchaseDone(purchase);
    }
}
