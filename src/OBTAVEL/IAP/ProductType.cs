namespace OBTAVEL.IAP
{
	/// <summary>
	/// How a store product is sold: used up when bought, bought once for good, or renewed.
	/// </summary>
	public enum ProductType
	{
		Consumable,
		NonConsumable,
		Subscription
	}
}
