/*
 * Typed front for BillingManagerBase. Each method turns a Products value into its enum name with
 * ToString and delegates by that name, or maps a sku back to a Products value.
 */
using OBTAVEL.Analytics;
using OBTAVEL;
using System;
using UnityEngine;

namespace OBTAVEL.IAP
{
	public class BillingManager : BillingManagerBase
	{
		public static ProductProperties GetProperty (Products product)
		{
			return BillingManagerBase.GetPropertyByName(product.ToString());
		}

		public static ProductType GetProductType (Products prod)
		{
			return GetProperty (prod).type;
		}
		
		public static string GetProductSku (Products prod)
		{
			return GetProperty (prod).sku;
		}

		public static Products GetProduct (string sku_alias)
		{
			// Maps the sku to a property, then to its product name, then to the enum; a name that
			// is not in Products becomes Products.Empty.
			return Utils.ToEnum<Products>(BillingManagerBase.GetPropertyBySku(sku_alias).product, Products.Empty);
		}

		public static void Purchase (Products product)
		{
			BillingManagerBase.Purchase(product.ToString());
		}
		
		[System.Obsolete ("Use Purchase(Products product) instead.")]
		public static void PurchaseSubscription (Products product)
		{
			Purchase ( product);
		}

		public static bool IsProductPurchased (Products prod)
		{
			return IsProductPurchased (prod.ToString ());
		}
	}
}
