// Stand-in for Prime31's Google Play In-App Billing plugin (namespace Prime31): billing is supported, nothing is owned and every purchase is cancelled unless a test's own call (TestAddOwned, TestMakePaid) says otherwise; answers come through GoogleIABManager's events a quarter second later.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace Prime31
{
	/// <summary>
	/// The purchase holds only productId, while the plugin's purchase also carries fields such as
	/// orderId, purchaseToken, signature and the original JSON.
	/// </summary>
	public class GooglePurchase
	{
		public string productId;

		public override string ToString()
		{
			return "<GooglePurchase> productId: " + productId;
		}
	}

	/// <summary>
	/// Only productId is kept; the plugin's sku details also give price, title and description.
	/// </summary>
	public class GoogleSkuInfo
	{
		public string productId;
	}

	public class Utils
	{
		public static void logObject(object obj)
		{
			Debug.Log(JsonConvert.SerializeObject(obj, Formatting.Indented));
		}
	}

	public class GoogleIABManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		// The Play Store service answers after a quarter of a second (real time).
		static void Later(Action call)
		{
			LaterFrame.Post("~GoogleIABManager", 0.25f, call);
		}

		internal static void BillingSupported()
		{
			Later(delegate {
				if (billingSupportedEvent != null)
					billingSupportedEvent();
			});
		}

		internal static void QueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
		{
			Later(delegate {
				if (queryInventorySucceededEvent != null)
					queryInventorySucceededEvent(purchases, skus);
			});
		}

		internal static void PurchaseSucceeded(GooglePurchase purchase)
		{
			string json = JsonConvert.SerializeObject(purchase);
			Later(delegate {
				if (purchaseCompleteAwaitingVerificationEvent != null)
					purchaseCompleteAwaitingVerificationEvent(json, "");
				if (purchaseSucceededEvent != null)
					purchaseSucceededEvent(purchase);
			});
		}

		internal static void PurchaseFailed(string error, int errorCode)
		{
			Later(delegate {
				if (purchaseFailedEvent != null)
					purchaseFailedEvent(error, errorCode);
			});
		}

		internal static void ConsumeSucceeded(GooglePurchase purchase)
		{
			Later(delegate {
				if (consumePurchaseSucceededEvent != null)
					consumePurchaseSucceededEvent(purchase);
			});
		}

		internal static void ConsumeFailed(string error)
		{
			Later(delegate {
				if (consumePurchaseFailedEvent != null)
					consumePurchaseFailedEvent(error);
			});
		}
	}

	public class GoogleIAB
	{
		static List<string> owned = new List<string>();
		static List<string> paid = new List<string>();

		// Test hook: queryInventory reports this sku as owned (until it is consumed).
		public static void TestAddOwned(string sku)
		{
			owned.Add(sku);
		}

		// Test hook: the next purchaseProduct of this sku succeeds (once).
		public static void TestMakePaid(string sku)
		{
			paid.Add(sku);
		}

		static GooglePurchase Purchase(string sku)
		{
			GooglePurchase purchase = new GooglePurchase();
			purchase.productId = sku;
			return purchase;
		}

		/// <summary>
		/// The key is ignored and billingSupportedEvent always follows, whereas the plugin raises
		/// billingNotSupportedEvent when the device cannot bill.
		/// </summary>
		public static void init(string publicKey)
		{
			Debug.Log("GoogleIAB.init: billing supported");
			GoogleIABManager.BillingSupported();
		}

		public static void queryInventory(string[] skus)
		{
			Debug.Log("GoogleIAB.queryInventory: " + string.Join(", ", skus) + "; owned: " + string.Join(", ", owned.ToArray()));
			List<GooglePurchase> purchases = new List<GooglePurchase>();
			foreach (string sku in owned)
				purchases.Add(Purchase(sku));
			List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
			foreach (string sku in skus)
			{
				GoogleSkuInfo info = new GoogleSkuInfo();
				info.productId = sku;
				infos.Add(info);
			}
			GoogleIABManager.QueryInventorySucceeded(purchases, infos);
		}

		public static void purchaseProduct(string sku)
		{
			if (owned.Contains(sku))
			{
				Debug.Log("GoogleIAB.purchaseProduct " + sku + ": already owned");
				GoogleIABManager.PurchaseFailed("Unable to buy item (response: 7:Item Already Owned)", 7);
			}
			else if (paid.Remove(sku))
			{
				Debug.Log("GoogleIAB.purchaseProduct " + sku + ": paid");
				owned.Add(sku);
				GoogleIABManager.PurchaseSucceeded(Purchase(sku));
			}
			else
			{
				Debug.Log("GoogleIAB.purchaseProduct " + sku + ": the user cancelled");
				GoogleIABManager.PurchaseFailed("User canceled. (response: -1005:User cancelled)", -1005);
			}
		}

		public static void consumeProduct(string sku)
		{
			if (owned.Remove(sku))
			{
				Debug.Log("GoogleIAB.consumeProduct " + sku);
				GoogleIABManager.ConsumeSucceeded(Purchase(sku));
			}
			else
			{
				Debug.Log("GoogleIAB.consumeProduct " + sku + ": not owned");
				GoogleIABManager.ConsumeFailed("Error while consuming: " + sku + " is not owned");
			}
		}
	}
}
