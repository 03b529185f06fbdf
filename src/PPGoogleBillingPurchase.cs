public class PPGoogleBillingPurchase
{
	public string ProductId;
	public string OrderId;
	public string PurchaseToken;
	public string Payload;
	/// <summary>
	/// True when handed out by RecoverPurchases, false for a new purchase.
	/// </summary>
	public bool IsRecovered;
}
