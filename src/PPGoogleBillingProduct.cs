/// <summary>
/// Gets only the products the store knows; unknown ids are dropped.
/// </summary>
public delegate void PPGoogleBillingProductsRequestCallback(PPGoogleBillingProduct[] products);

public struct PPGoogleBillingProduct
{
	public string Id;
	public string Price;
	public string Title;
}
