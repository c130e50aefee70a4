/*
 * Sends tracking calls to a platform-specific proxy that is created once and then shared by every
 * caller. The static Wappier class builds its proxy through CreateProxy the first time the type is
 * used, and it forwards Track and TrackPurchase to that proxy unchanged. On Android the proxy
 * passes each event to static Java methods through the current Unity activity. The iOS proxy
 * overrides only MyKey, so its tracking calls reach the empty base methods. Any other platform
 * gets a test proxy that only logs, and only when A.Log is true.
 */
using System;
using UnityEngine;

namespace EVDEFEN
{
    public abstract class WappierProxy
    {
        /// <summary>
        /// The choice is made from Application.platform alone. Android and iPhone player get their
        /// own proxies, and every other value, including editor platforms, falls through to
        /// WappierTestProxy after an optional warning.
        /// </summary>
        public static WappierProxy CreateProxy()
        {
			if (Application.platform == RuntimePlatform.Android) {
				return new WappierAndroidProxy();
			}
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				return new WappierIosProxy();
			}
			if (A.Log)
            {
				Debug.LogWarning("Wappier SDK not supported on " + Application.platform);
			}
			return new WappierTestProxy();
        }

        public abstract string MyKey();

        /// <summary>
        /// The base methods do nothing, so a subclass that does not override them drops every event
        /// without any sign.
        /// </summary>
        public virtual void Track(WappierAction action)
        {
        }

        public virtual void TrackPurchase(float revenue, string currencyCode, string receiptNumber)
        {
        }
    }

    public class WappierAndroidProxy : WappierProxy
    {
        public override string MyKey()
        {
            return NativeAndroidSupport.GetName("wp", 50).ToString();
        }

		public override void Track(WappierAction action)
        {
			if (A.Log)
            {
				Debug.Log("Wappier Track " + Application.loadedLevelName + " " + action);
			}
			// Each call looks up UnityPlayer.currentActivity again, and the using blocks release
			// both Java references when the call ends.
			using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject activityObject = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
					string actionAndroid;
					// The three known actions map to the strings the Java side receives. Any other
					// value still makes the native call, but with an empty string.
					switch (action) {
						case WappierAction.ACHIEVEMENT_COMPLETE:
							actionAndroid = "ACHIEVEMENT";
							if (A.Log) {
								Debug.Log("Wappier Track " + actionAndroid);
							}
							break;
						case WappierAction.GAMEPLAY_TIME:
							actionAndroid = "GAMEPLAYTIME";
							if (A.Log) {
								Debug.Log("Wappier Track " + actionAndroid);
							}
							break;
						case WappierAction.LEVEL_COMPLETE:
							actionAndroid = "LEVELCOMPLETE";
							if (A.Log) {
								Debug.Log("Wappier Track " + actionAndroid);
							}
							break;
						default:
							actionAndroid = string.Empty;
							break;
					}
					activityObject.CallStatic("wTrackActions", actionAndroid);
				}
			}
		}

		public override void TrackPurchase(float revenue, string currencyCode, string receiptNumber)
        {
			if (A.Log)
            {
				Debug.Log("Wappier TrackPurchase " + Application.loadedLevelName + " " + currencyCode + " " + revenue + " " + receiptNumber);
			}
			using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject activityObject = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
					// All three values are joined into one '='-separated argument. For example,
					// revenue 1.99, currency "USD" and receipt "R1" give "1.99=USD=R1".
					// Convert.ToString formats the float with the current culture, so the decimal
					// separator follows the device locale.
					activityObject.CallStatic("wTrackPurchase", Convert.ToString(revenue) + "=" + currencyCode + "=" + receiptNumber);
				}
			}
		}
    }

    /// <summary>
    /// Only MyKey is overridden here, so Track and TrackPurchase use the empty base methods and
    /// send nothing.
    /// </summary>
    public class WappierIosProxy : WappierProxy
    {
        public override string MyKey()
        {
            return NativeAndroidSupport.GetName("wp", 50).ToString();
        }
    }

    /// <summary>
    /// Used on every platform other than Android and iPhone player. It returns a fixed key and
    /// turns tracking into optional log lines.
    /// </summary>
    public class WappierTestProxy : WappierProxy
    {
        public override string MyKey()
        {
            return "test_proxy_key";
        }

		public override void Track(WappierAction action)
        {
			if (A.Log)
            {
				Debug.Log("Wappier Track " + Application.loadedLevelName + " " + action);
			}
		}

		public override void TrackPurchase(float revenue, string currencyCode, string receiptNumber)
        {
			if (A.Log)
            {
				Debug.Log("Wappier TrackPurchase " + Application.loadedLevelName + " " + currencyCode + " " + revenue + " " + receiptNumber);
			}
		}
    }

    public static class Wappier
    {
		/// <summary>
		/// The flag guards Init, so a later explicit Init call keeps the existing proxy instead of
		/// building a new one.
		/// </summary>
		static bool initialized = false;

        private static WappierProxy proxy;

        /// <summary>
        /// The static constructor runs before the first member access, so proxy is already set when
        /// Track or TrackPurchase first runs.
        /// </summary>
        static Wappier()
        {
			Wappier.Init();
        }

        public static void Init()
        {
			if (!initialized)
            {
				initialized = true;
				proxy = WappierProxy.CreateProxy();
			}
        }

        public static void Track(WappierAction action)
        {
            proxy.Track(action);
        }

        public static void TrackPurchase(float revenue, string currencyCode, string receiptNumber)
        {
            proxy.TrackPurchase(revenue, currencyCode, receiptNumber);
        }
    }
}
