/*
 * Chooses a store implementation from the runtime platform. iPhone gets the MKStoreKit wrapper.
 * Android gets Google Play, except when BootLoader reports MyGamez loaded, which gets the test
 * store. Every other platform, including the editor, gets the test store. IsIapMode and
 * IsScrapMode return fixed values.
 */
using UnityEngine;

public static class StoreFactory
{
    public static StoreInterface CreateStore(GameObject parent)
    {
        StoreInterface store;
        if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            store = CreateIPhoneStore(parent);
        }
        else if(Application.platform == RuntimePlatform.Android)
        {
            if(BootLoader.IsMyGamezLoaded)
            {
                store = CreateMyGamezStore(parent);
            }
            else
            {
                store = CreateAndroidStore(parent);
            }
        }
        else
        {
            store = CreateTestStore(parent);
        }
        // A null store is returned without logging.
        if(store != null && A.Log)
        {
            UnityEngine.Debug.Log("StoreFactory CreateStore " + store.GetType().Name + ", RequireNetwork=" + store.RequireNetwork);
        }
        return store;
    }

    public static StoreInterface CreateIPhoneStore(GameObject parent)
    {
        return MKStoreKitWrapper.CreateInstance();
    }

    public static StoreInterface CreateAndroidStore(GameObject parent)
    {
        return StoreGooglePlay.CreateInstance(parent);
    }

    public static StoreInterface CreateMyGamezStore(GameObject parent)
    {
        return TestStore.CreateInstance(parent);
    }

    public static StoreInterface CreateTestStore(GameObject parent)
    {
        return TestStore.CreateInstance(parent);
    }

    public static bool IsIapMode()
    {
        return false;
    }

    public static bool IsScrapMode()
    {
        return true;
    }
}
