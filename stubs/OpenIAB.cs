// Stand-in for the OpenIAB in-app billing plugin (namespace OnePF): a store with no payment
// behind it. Billing is reported supported, an inventory query answers the details of the
// requested skus (derived from the sku text) and no purchases, and every purchase fails as
// unpaid. Only a test's own call to OpenIAB.TestMarkPaid(sku) lets one purchase of that sku
// succeed; no setting, argument or environment variable can.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace OnePF
{
	public enum OptionsVerifyMode { VERIFY_EVERYTHING }

	public class Options
	{
		public OptionsVerifyMode verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
		public Dictionary<string, string> storeKeys = new Dictionary<string, string>();
	}

	public class SkuDetails
	{
		public string ItemType, Sku, Price, Title, Description;
		public override string ToString() { return string.Format("SkuDetails: sku={0} price={1} title={2} description={3}", Sku, Price, Title, Description); }
	}

	public class Purchase
	{
		public string ItemType, OrderId, Sku, DeveloperPayload, Token;
		public long PurchaseTime;
		public string Serialize()
		{
			return string.Format("{{\"itemType\":\"{0}\",\"orderId\":\"{1}\",\"sku\":\"{2}\",\"purchaseTime\":{3},\"developerPayload\":\"{4}\",\"token\":\"{5}\"}}",
				ItemType, OrderId, Sku, PurchaseTime, DeveloperPayload, Token);
		}
		public override string ToString() { return "Purchase: " + Serialize(); }
	}

	public class Inventory
	{
		private readonly Dictionary<string, SkuDetails> skuMap = new Dictionary<string, SkuDetails>();
		public void AddSkuDetails(SkuDetails d) { skuMap[d.Sku] = d; }
		public SkuDetails GetSkuDetails(string sku) { SkuDetails d; return sku != null && skuMap.TryGetValue(sku, out d) ? d : null; }
		public List<Purchase> GetAllPurchases() { return new List<Purchase>(); }
		public override string ToString() { return "Inventory: skus=" + string.Join(",", skuMap.Keys) + " purchases=0"; }
	}

	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	/// <summary>Holds the billing events; the plugin's object carries this component.</summary>
	public class OpenIABEventManager : MonoBehaviour
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<Inventory> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<Purchase> purchaseSucceededEvent;
		public static event Action<int, string> purchaseFailedEvent;
		public static event Action<Purchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		internal static void BillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
		internal static void InventorySucceeded(Inventory i) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(i); }
		internal static void InventoryFailed(string e) { if (queryInventoryFailedEvent != null) queryInventoryFailedEvent(e); }
		internal static void PurchaseSucceeded(Purchase p) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(p); }
		internal static void PurchaseFailed(int c, string e) { if (purchaseFailedEvent != null) purchaseFailedEvent(c, e); }
		internal static void ConsumeSucceeded(Purchase p) { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(p); }
		internal static void ConsumeFailed(string e) { if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(e); }
	}

	public static class OpenIAB
	{
		/// <summary>Google Play's "billing unavailable" answer, given for every unpaid purchase.</summary>
		public const int BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE = 3;

		private static bool initialized;
		private static readonly Dictionary<string, int> paidForTests = new Dictionary<string, int>();
		private static readonly Dictionary<string, Purchase> owned = new Dictionary<string, Purchase>();
		private static int orderCount;

		/// <summary>Every purchase attempt, as "sku ok" or "sku failed", so a test can check.</summary>
		public static readonly List<string> PurchaseLog = new List<string>();

		/// <summary>This store sells the game's own skus, so no store sku is kept.</summary>
		public static void mapSku(string sku, string storeName, string storeSku) { }

		public static void init(Options options)
		{
			initialized = true;
			OpenIABEventManager.BillingSupported();
		}

		public static void queryInventory(string[] skus)
		{
			if (!initialized) { OpenIABEventManager.InventoryFailed("Billing not initialized"); return; }
			var inv = new Inventory();
			foreach (string sku in skus ?? new string[0]) inv.AddSkuDetails(DetailsFor(sku));
			OpenIABEventManager.InventorySucceeded(inv);
		}

		public static void purchaseProduct(string sku, string developerPayload)
		{
			int paid;
			if (!initialized)
			{
				PurchaseLog.Add(sku + " failed");
				OpenIABEventManager.PurchaseFailed(BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE, "Billing not initialized");
				return;
			}
			if (sku == null || !paidForTests.TryGetValue(sku, out paid) || paid <= 0)
			{
				PurchaseLog.Add(sku + " failed");
				OpenIABEventManager.PurchaseFailed(BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE, "No payment was made for " + sku);
				return;
			}
			paidForTests[sku] = paid - 1;
			var p = new Purchase
			{
				ItemType = "inapp", Sku = sku, DeveloperPayload = developerPayload ?? string.Empty,
				OrderId = "order." + (++orderCount).ToString(CultureInfo.InvariantCulture),
				PurchaseTime = DateTime.UtcNow.Ticks, Token = Guid.NewGuid().ToString("N")
			};
			owned[p.Token] = p;
			PurchaseLog.Add(sku + " ok");
			OpenIABEventManager.PurchaseSucceeded(p);
		}

		public static void consumeProduct(Purchase purchase)
		{
			if (purchase != null && purchase.Token != null && owned.Remove(purchase.Token))
				OpenIABEventManager.ConsumeSucceeded(purchase);
			else
				OpenIABEventManager.ConsumeFailed("Item not owned: " + (purchase == null ? "null" : purchase.Sku));
		}

		/// <summary>For tests only: the next purchase of this sku is paid.</summary>
		public static void TestMarkPaid(string sku)
		{
			int n;
			paidForTests.TryGetValue(sku, out n);
			paidForTests[sku] = n + 1;
		}

		/// <summary>
		/// Details read from the sku, e.g. "tg01.scrap.electrical.200.001": title "Electrical Scrap
		/// Mound", description "Electrical Scrap 200 pieces", price "1.99 USD" (size/100 less one cent).
		/// </summary>
		private static SkuDetails DetailsFor(string sku)
		{
			string[] parts = sku.Split('.');
			string kind = string.Empty;
			int size = 0;
			foreach (string part in parts)
			{
				int n;
				if (size == 0 && part.Length == 3 && int.TryParse(part, NumberStyles.None, CultureInfo.InvariantCulture, out n) && n >= 100) size = n;
				else if (kind.Length == 0 && part != "scrap" && part != parts[0] && !char.IsDigit(part[0])) kind = char.ToUpperInvariant(part[0]) + part.Substring(1);
			}
			string heap = size == 100 ? "Pile" : size == 200 ? "Mound" : size == 300 ? "Mountain" : "Pack";
			string price = (size > 0 ? size / 100.0 - 0.01 : 0.99).ToString("0.00", CultureInfo.InvariantCulture) + " USD";
			return new SkuDetails
			{
				ItemType = "inapp", Sku = sku, Price = price,
				Title = kind + " Scrap " + heap,
				Description = kind + " Scrap " + (size > 0 ? size : 1) + " pieces"
			};
		}
	}
}
