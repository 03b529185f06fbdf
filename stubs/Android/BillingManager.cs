// Stand-in for the Android plug-in's Google Play billing class: a store that answers unpaid
// until a test sets Paid, and sends its answers to the game as Unity messages.
using System;
using System.Collections.Generic;
using System.Linq;
using org.json;
using UnityEngine;

namespace com.belsafen.tech.inapp
{
	public class BillingManager
	{
		/* Whether the player may pay; only a test's own call sets it. */
		public static bool Paid;

		static BillingManager instance = new BillingManager();
		static Dictionary<string, JSONObject> products = new Dictionary<string, JSONObject>();
		bool initialized;
		int notifications;
		Dictionary<string, object> results = new Dictionary<string, object>();
		List<JSONObject> owned = new List<JSONObject>();

		/* Lists a product in the store, as its console does. */
		public static void AddProduct(string productId, string price, string title)
		{
			products[productId] = new JSONObject { { "productId", productId }, { "price", price }, { "title", title } };
		}

		public static BillingManager getInstance()
		{
			return instance;
		}

		public void initialize()
		{
			initialized = true;
		}

		public void uninitialize()
		{
			initialized = false;
		}

		public bool canMakePurchases()
		{
			return initialized && Paid;
		}

		public string requestProducts(string[] productIds)
		{
			return Send("RequestProducts", productIds.Where(products.ContainsKey).Select(id => products[id]).ToArray());
		}

		public void purchaseProduct(string productId, string payload)
		{
			if (!canMakePurchases())
			{
				return;
			}
			var purchase = new JSONObject {
				{ "productId", productId },
				{ "orderId", Guid.NewGuid().ToString() },
				{ "purchaseToken", Guid.NewGuid().ToString() },
				{ "developerPayload", payload },
			};
			owned.Add(purchase);
			Send("PurchaseProduct", purchase);
		}

		public void recoverPurchases()
		{
			Send("RecoverPurchases", owned.Select(p => new JSONObject(p) { ["isRecoveredPurchase"] = true }).ToArray());
		}

		public void consumePurchase(string purchaseToken)
		{
			owned.RemoveAll(p => p.optString("purchaseToken") == purchaseToken);
		}

		public object getResult(string notificationId)
		{
			return results[notificationId];
		}

		/* Keeps the result and tells the game on a later frame, as Unity delivers the plug-in's messages. */
		string Send(string callback, object result)
		{
			var notificationId = (++notifications).ToString();
			results[notificationId] = result;
			Engine.UnitySendMessage("PPGoogleBillingManager", "_PPGoogleBilling_Callback_" + callback, notificationId);
			return notificationId;
		}
	}
}
