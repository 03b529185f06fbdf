#if UNITY_ANDROID
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class PPGoogleBillingManager : GlobalSingletonBehaviour<PPGoogleBillingManager>
{
	public bool CanMakePurchases { get { return billingManager.Call<bool>("canMakePurchases"); } }

	public Func<PPGoogleBillingPurchase, bool> PurchaseCompleted { get { return purchaseCompleted; } set {
			var initial = purchaseCompleted == null;
			if (IsInstance && value != null && initial && completedPurchases != null && completedPurchases.Count > 0) {
				StartCoroutine (ProcessCompletedPurchases ());
			}
			purchaseCompleted = value;
		} }
	public Func<PPGoogleBillingPurchase, bool> PurchaseRecovered { get { return purchaseRecovered; } set{ 
			var initial = purchaseRecovered == null;
			if (IsInstance && value != null && initial && recoveredPurchases != null && recoveredPurchases.Count > 0) {
				StartCoroutine (ProcessRecoveredPurchases ());
			}
			purchaseRecovered = value;
		} }
	private AndroidJavaObject billingManager;
	private Queue<PPGoogleBillingPurchase> completedPurchases;
	private Func<PPGoogleBillingPurchase, bool> purchaseCompleted;
	private Queue<PPGoogleBillingPurchase> recoveredPurchases;
	private Func<PPGoogleBillingPurchase, bool> purchaseRecovered;

	public override void DoAwake()
	{
		base.DoAwake ();
		using (var billingManager = new AndroidJavaClass ("com.belsafen.tech.inapp.BillingManager")) {
			this.billingManager = billingManager.CallStatic<AndroidJavaObject> ("getInstance");
		}
		billingManager.Call ("initialize");
	}

	public override void DoDestroy()
	{
		billingManager.Call ("uninitialize");
		billingManager.Dispose ();
		billingManager = null;
		base.DoDestroy ();
	}

	public void RequestProducts(PPGoogleBillingProductsRequestCallback callback, params string[] productIds)
	{
		if (productIds == null || productIds.Length == 0)
		{
			if (callback != null)
			{
				callback (new PPGoogleBillingProduct[] {});
			}
			return;
		}
		var notificationId = billingManager.Call<string> ("requestProducts", new object[]{ productIds });
		PPUnityPluginManager.StoreCallback (notificationId, callback);
	}

	public void Purchase(string productId, string payload)
	{
		billingManager.Call ("purchaseProduct", productId, payload ?? string.Empty);
	}

	public void RecoverPurchases()
	{
		billingManager.Call ("recoverPurchases");
	}

	private IEnumerator ProcessCompletedPurchases()
	{
		yield return null;
		if (completedPurchases == null || purchaseCompleted == null) {
			yield break;
		}
		while (completedPurchases.Count > 0) {
			var purchase = completedPurchases.Dequeue ();
			if (purchaseCompleted (purchase)) {
				billingManager.Call ("consumePurchase", purchase.PurchaseToken);
			}
		}
	}
	private IEnumerator ProcessRecoveredPurchases()
	{
		yield return null;
		if (recoveredPurchases == null || purchaseRecovered == null) {
			yield break;
		}
		while (recoveredPurchases.Count > 0) {
			var purchase = recoveredPurchases.Dequeue ();
			if (purchaseRecovered (purchase)) {
				billingManager.Call ("consumePurchase", purchase.PurchaseToken);
			}
		}
	}

	private void _PPGoogleBilling_Callback_RequestProducts(string notificationId)
	{
		var callback = PPUnityPluginManager.ExtractCallback<PPGoogleBillingProductsRequestCallback>(notificationId);
		var notificationProducts = billingManager.Call<AndroidJavaObject []>("getResult", notificationId);
		var products = new PPGoogleBillingProduct[notificationProducts.Length];
		for (int i = 0; i < notificationProducts.Length; i++) {
			products [i].Id = notificationProducts [i].Call<string> ("optString", "productId");
			products [i].Price = notificationProducts [i].Call<string> ("optString", "price");
			products [i].Title = notificationProducts [i].Call<string> ("optString", "title");
			notificationProducts [i].Dispose ();
		}
		if (callback != null) {
			callback (products);
		}
	}

	private void _PPGoogleBilling_Callback_PurchaseProduct(string notificationId)
	{
		PPGoogleBillingPurchase purchase;
		using (var notificationPurchase = billingManager.Call<AndroidJavaObject>("getResult", notificationId)) {
			purchase = new PPGoogleBillingPurchase () {
				ProductId = notificationPurchase.Call<string> ("optString", "productId"),
				OrderId = notificationPurchase.Call<string> ("optString", "orderId"),
				PurchaseToken = notificationPurchase.Call<string> ("optString", "purchaseToken"),
				Payload = notificationPurchase.Call<string> ("optString", "developerPayload"),
				IsRecovered = notificationPurchase.Call<bool> ("optBoolean", "isRecoveredPurchase"),
			};

		}
		if (purchaseCompleted == null) {
			if (completedPurchases == null) {
				completedPurchases = new Queue<PPGoogleBillingPurchase> ();
			}
			completedPurchases.Enqueue (purchase);
		} else {
			if (purchaseCompleted (purchase)) {
				billingManager.Call ("consumePurchase", purchase.PurchaseToken);
			}
		}
	}

	private void _PPGoogleBilling_Callback_RecoverPurchases(string notificationId)
	{
		var notificationPurchases = billingManager.Call<AndroidJavaObject[]> ("getResult", notificationId);
		foreach (var notificationPurchase in notificationPurchases) {
			var purchase = new PPGoogleBillingPurchase () {
				ProductId = notificationPurchase.Call<string> ("optString", "productId"),
				OrderId = notificationPurchase.Call<string> ("optString", "orderId"),
				PurchaseToken = notificationPurchase.Call<string> ("optString", "purchaseToken"),
				Payload = notificationPurchase.Call<string> ("optString", "developerPayload"),
				IsRecovered = notificationPurchase.Call<bool> ("optBoolean", "isRecoveredPurchase"),
			};
			notificationPurchase.Dispose ();
			if (purchaseRecovered == null) {
				if (recoveredPurchases == null) {
					recoveredPurchases = new Queue<PPGoogleBillingPurchase> ();
				}
				recoveredPurchases.Enqueue (purchase);
			} else {
				try {
					if (purchaseRecovered (purchase)) {
						billingManager.Call ("consumePurchase", purchase.PurchaseToken);
					}
				} catch(Exception e) {
					Debug.LogError (e);
				}
			}
		}
	}	
}
#endif
