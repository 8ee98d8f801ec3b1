using System;

namespace OBTAVEL.IAP
{
	/// <summary>
	/// One store product of the settings: its alias (a Products name), its store id and how it is sold.
	/// </summary>
	[Serializable]
	public class ProductProperties
	{
		public string product;
		public string sku;
		public ProductType type;

		public override string ToString()
		{
			return product + " (" + sku + ", " + type + ")";
		}
	}
}
