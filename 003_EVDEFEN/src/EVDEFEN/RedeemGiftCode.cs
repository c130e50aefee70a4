/*
 * Redeems gift codes through a MonoBehaviour that it creates on demand. Redeem clears the shared
 * static state and checks that GameData and its proxy component exist. It keeps only the codes
 * listed in its switch, sends them to the proxy as a "RedeemGiftCodes" message, and starts a
 * coroutine that polls once per frame until executing is cleared elsewhere. The outcome is read
 * from the static success flag and from resultMap, which this class only clears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Melrotor;

namespace EVDEFEN
{
public class RedeemGiftCode : MonoBehaviour
{
	public static bool executing = false;
    public static bool success = false;

    private static RedeemGiftCode _Instance;

    /// <summary>
    /// Returned by GetRedeemResults. This class only clears it, so its entries come from other
    /// code.
    /// </summary>
    public static Dictionary<string, bool> resultMap = new Dictionary<string,bool>(); 
    private static WaitForEndOfFrame frameWait = new WaitForEndOfFrame();

    private void Awake()
    {
        _Instance = this;
    }

    private void OnDestroy()
    {
        if (_Instance == this)
        {
            _Instance = null;
        }
    }

    public static void Redeem(string[] giftCodes)
    {
        resultMap.Clear();
        executing = false;
        success = false;
        if (GameData.INSTANCE == null)
        {
            if (A.Log)
                Debug.Log("RedeemGiftCode: GameData.INSTANCE == null");
            return;
        }
        if (GameData.INSTANCE.proxyComponent == null)
        {
            if (A.Log)
                Debug.Log("RedeemGiftCode: GameData.INSTANCE.proxyComponent == null");
            return;
        }
        // A host GameObject is created when there is no instance, so that the coroutine has
        // something to run on.
        if (_Instance == null)
        {
            GameObject go = new GameObject("_RedeemGiftCode");
            _Instance = go.AddComponent<RedeemGiftCode>();
        }
        int index = 0;
        // Accepted codes are packed at the front of the array, and the slots after them stay null.
        string[] realCodes = new string[giftCodes.Length];
        for (int i = 0; i < giftCodes.Length; i++)
        {
            string code = giftCodes[i];
            switch (code)
            {
                case "dl.wld.mngn":
                    {
                        realCodes[index] = code;
                        index++;
                        break;
                    }
                default:
                    continue; // skipping while iterating giftCodes
            }
        }
        if (index > 0)
            StartRedeem(realCodes);
        else
            if (A.Log)
                Debug.LogWarning("Did not find any valid gift codes to redeem");
    }

    public static Dictionary<string, bool> GetRedeemResults()
    {
        return resultMap;
    }

    private static void StartRedeem(string[] realCodes)
    {
        executing = true;
        GameData.INSTANCE.proxyComponent.SendMessage("RedeemGiftCodes", realCodes);
        _Instance.StartCoroutine(_Instance.WaitForDone());
    }

    /// <summary>
    /// Waits one frame per pass while executing is true. It only logs the result; it does not set
    /// success.
    /// </summary>
    private IEnumerator WaitForDone()
    {
        while (executing)
        {
            yield return frameWait;
        }
        if (A.Log)
            Debug.Log("RedeemGiftCode: done, success=" + success);
    }
}
}
