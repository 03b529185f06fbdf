using System;
using System.Collections.Generic;
using com.belsafen.tech.inapp;
using UnityEngine;
using Xunit;

/// <summary>
/// Empty subclass giving the global singleton a type to test.
/// </summary>
public class Keeper : GlobalSingletonBehaviour<Keeper>
{
}

public class PluginTests
{
	[Fact]
	public void GlobalSingletonSurvivesSceneLoadsAndIsNotReloaded()
	{
		var keeper = Keeper.Current;
		// Unlike a scene singleton, the same instance outlives scene loads.
		Engine.LoadScene();
		Assert.Same(keeper, Keeper.Current);
		// After its object is destroyed, Current still returns the old instance and makes no new
		// object.
		UnityEngine.Object.Destroy(keeper.gameObject);
		Engine.Frame();
		Assert.Same(keeper, Keeper.Current);
		Assert.Null(GameObject.Find("Keeper"));
	}

	[Fact]
	public void PluginManagerHandsOutAStoredCallbackOnce()
	{
		Action callback = () => { };
		PPUnityPluginManager.StoreCallback("test", callback);
		Assert.Same(callback, PPUnityPluginManager.ExtractCallback<Action>("test"));
		// Extraction removes the entry, so a second call gives null.
		Assert.Null(PPUnityPluginManager.ExtractCallback<Action>("test"));
	}

	[Fact]
	public void TweetLogsTheMessage()
	{
		Assert.Contains("Tweet: hello", GameTests.Logged(() => PPTwitterManager.Tweet("hello")));
	}

	[Fact]
	public void GameCenterReportsEarlyCallsAtStartAndAnswersAchievements()
	{
		var manager = PPGameCenterManager.Instance;
		string[] atStart = null;
		var runs = 0;
		// Initialized runs once, after the early reports, which it then sees.
		manager.Initialized += () => { runs++; manager.RequestAchievments(ids => atStart = ids); };
		var log = GameTests.Logged(() => {
			manager.ReportScore("best", 42);
			manager.ReportAchievment("first-win", false);
			Engine.Frame();
			Engine.Frame();
		});
		Assert.Contains("Game Center Score @ best: 42", log);
		Assert.Contains("Game Center Achievment: first-win", log);
		Assert.Equal(1, runs);
		Assert.Equal(new[] { "first-win" }, atStart);
	}

	[Fact]
	public void RequestProductsAnswersWithTheStoresProductsOnALaterFrame()
	{
		BillingManager.AddProduct("coins", "$0.99", "Coins");
		PPGoogleBillingProduct[] products = null;
		PPGoogleBillingManager.Current.RequestProducts(p => products = p);
		// With no ids the answer is an empty array, given at once.
		Assert.Empty(products);
		products = null;
		PPGoogleBillingManager.Current.RequestProducts(p => products = p, "coins", "unknown");
		// With ids, the answer comes on a later frame, not during the call.
		Assert.Null(products);
		Engine.Frame();
		var coins = Assert.Single(products);
		Assert.Equal(("coins", "$0.99", "Coins"), (coins.Id, coins.Price, coins.Title));
	}

	[Fact]
	public void PurchaseCompletesOnlyWhenPaidAndConsumesWhatTheGameAccepts()
	{
		var billing = PPGoogleBillingManager.Current;
		var completed = new List<PPGoogleBillingPurchase>();
		BillingManager.Paid = false;
		Assert.False(billing.CanMakePurchases);
		// Without payment the purchase never completes, even once a handler is set.
		billing.Purchase("coins", "unpaid");
		billing.PurchaseCompleted = p => { completed.Add(p); return true; };
		Engine.Frame();
		Assert.Empty(completed);

		BillingManager.Paid = true;
		Assert.True(billing.CanMakePurchases);
		billing.Purchase("coins", "paid");
		Engine.Frame();
		var purchase = Assert.Single(completed);
		Assert.Equal(("coins", "paid", false), (purchase.ProductId, purchase.Payload, purchase.IsRecovered));

		// A purchase that arrives before the handler is set waits for it.
		billing.PurchaseCompleted = null;
		billing.Purchase("coins", "early");
		Engine.Frame();
		billing.PurchaseCompleted = p => { completed.Add(p); return true; };
		Engine.Frame();
		Assert.Equal("early", completed[1].Payload);

		var recovered = new List<PPGoogleBillingPurchase>();
		// Every earlier purchase was accepted and consumed, so nothing remains to recover.
		billing.PurchaseRecovered = p => { recovered.Add(p); return false; };
		billing.RecoverPurchases();
		Engine.Frame();
		Assert.Empty(recovered);
		billing.PurchaseCompleted = null;
		billing.PurchaseRecovered = null;
		BillingManager.Paid = false;
	}

	[Fact]
	public void RecoverPurchasesHandsOutOwnedPurchasesOnceAHandlerIsSet()
	{
		var billing = PPGoogleBillingManager.Current;
		BillingManager.Paid = true;
		// Refusing the purchase leaves it owned, so recovery can find it.
		billing.PurchaseCompleted = p => false;
		billing.Purchase("sword", "kept");
		billing.RecoverPurchases();
		Engine.Frame();
		var recovered = new List<PPGoogleBillingPurchase>();
		// The recovered purchase waits for this handler and arrives on the next frame.
		billing.PurchaseRecovered = p => { recovered.Add(p); return true; };
		Engine.Frame();
		Assert.True(Assert.Single(recovered, p => p.Payload == "kept").IsRecovered);
		// Accepted on recovery, it is consumed and not handed out again.
		billing.RecoverPurchases();
		Engine.Frame();
		Assert.Single(recovered, p => p.Payload == "kept");
		// Handlers and payment are reset because the billing manager outlives the test.
		billing.PurchaseCompleted = null;
		billing.PurchaseRecovered = null;
		BillingManager.Paid = false;
	}

	[Fact]
	public void OpenUrlAnswersWhetherTheLinkOpens()
	{
		Assert.True(PPUtilities.OpenUrl("https://example.com/page"));
		Assert.False(PPUtilities.OpenUrl(""));
	}
}
