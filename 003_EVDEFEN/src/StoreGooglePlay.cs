/*
 * Google Play variant of the Android base. It sets the OpenIAB Google store id, a separate
 * storeIdGa label and six fixed SKUs. Its key comes from NativeAndroidSupport.
 */
using OnePF;
using UnityEngine;

public class StoreGooglePlay : StoreAndroidBase
{
    private const string GP_SKU_E1 = "tg01.scrap.electrical.100.001";
    private const string GP_SKU_E2 = "tg01.scrap.electrical.200.001";
    private const string GP_SKU_E3 = "tg01.scrap.electrical.300.001";
    private const string GP_SKU_M1 = "tg01.scrap.mechanical.100.001";
    private const string GP_SKU_M2 = "tg01.scrap.mechanical.200.001";
    private const string GP_SKU_M3 = "tg01.scrap.mechanical.300.001";

    public StoreGooglePlay(GameObject parent)
        : base(parent)
    {
        this.storeId = OpenIAB_Android.STORE_GOOGLE;
        this.storeIdGa = "GoogleP";
    }

    public static StoreGooglePlay CreateInstance(GameObject parent)
    {
        // Makes sure the shared event manager object exists before the constructor attaches the
        // callback component.
        StoreAndroidBase.CreateInstanceBase(parent);
        return new StoreGooglePlay(parent);
    }

    public override string GetKey()
    {
        return MyKey();
    }

    /// <summary>
    /// Each SKU maps to the identical string for this store, so the app and the store use the same
    /// identifiers.
    /// </summary>
    protected override void mapSkus(string storeId)
    {
        mapSku(GP_SKU_E1, storeId, GP_SKU_E1);
        mapSku(GP_SKU_E2, storeId, GP_SKU_E2);
        mapSku(GP_SKU_E3, storeId, GP_SKU_E3);
        mapSku(GP_SKU_M1, storeId, GP_SKU_M1);
        mapSku(GP_SKU_M2, storeId, GP_SKU_M2);
        mapSku(GP_SKU_M3, storeId, GP_SKU_M3);
    }

    public static string MyKey()
    {
        return NativeAndroidSupport.GetName("gp", 1000).ToString();
    }
}
