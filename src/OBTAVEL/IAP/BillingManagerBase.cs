using System;
using UnityEngine;

namespace OBTAVEL.IAP
{
	/// <summary>
	/// Billing: the product table of the settings, the bought state kept in PlayerPrefs, purchases and restores
	/// handed to the store provider of highest priority, and their results raised as events.
	/// </summary>
	public class BillingManagerBase
	{
		const string purchased_key = "IAP_purchased_";

		internal static IAPProviderBase provider;

		public static event Action<ProductProperties> OnPreparationPurchase = delegate { };
		public static event Action<ProductProperties> OnPurchaseSucceded = delegate { };
		public static event Action<ProductProperties> OnPurchaseCanceled = delegate { };
		public static event Action OnPurchaseFailure = delegate { };
		public static event Action OnPreparationProductsRestore = delegate { };
		public static event Action<bool> OnResultProductsRestore = delegate { };

		public static ProductProperties[] Products_SKU
		{
			get { return OBTAVELSettings.settings.products_SKU; }
		}

		public static ProductProperties GetPropertyByName(string alias)
		{
			return Array.Find(Products_SKU, p => p.product == alias);
		}

		public static ProductProperties GetPropertyBySku(string sku)
		{
			return Array.Find(Products_SKU, p => p.sku == sku);
		}

		public static bool IsProductPurchased(string alias)
		{
			var prop = GetPropertyByName(alias);
			return prop != null && PlayerPrefs.GetInt(purchased_key + prop.sku) == 1;
		}

		public static void Purchase(string alias)
		{
			var prop = GetPropertyByName(alias);
			if (prop == null || provider == null)
			{
				IAPProviderBase.DebugLog(prop == null ? "Unknown product " + alias : "No store provider", true);
				OnPurchaseFailure();
				return;
			}
			OnPreparationPurchase(prop);
			provider.OnPreparationPurchase(prop);
		}

		public static void RestoreProducts()
		{
			if (provider == null)
			{
				IAPProviderBase.DebugLog("No store provider", true);
				OnResultProductsRestore(false);
				return;
			}
			OnPreparationProductsRestore();
			provider.OnPreparationProductsRestore();
		}

		internal static void PurchaseFailed()
		{
			IAPProviderBase.DebugLog("Purchase failed", false);
			OnPurchaseFailure();
		}

		internal static void ResultProductsRestore(bool success)
		{
			IAPProviderBase.DebugLog(success ? "Products restored" : "Nothing restored", false);
			OnResultProductsRestore(success);
		}

		static void PurchaseSucceded(string sku)
		{
			var prop = GetPropertyBySku(sku);
			if (prop == null)
			{
				IAPProviderBase.DebugLog("Unknown sku " + sku, true);
				return;
			}
			if (prop.type != ProductType.Consumable)
			{
				PlayerPrefs.SetInt(purchased_key + sku, 1);
				NextFrameCall.SavePrefs();
			}
			IAPProviderBase.DebugLog("Purchased " + prop, false);
			OnPurchaseSucceded(prop);
		}

		static void PurchaseCancelled(string sku)
		{
			var prop = GetPropertyBySku(sku);
			if (prop == null)
			{
				IAPProviderBase.DebugLog("Unknown sku " + sku, true);
				return;
			}
			PlayerPrefs.DeleteKey(purchased_key + sku);
			NextFrameCall.SavePrefs();
			IAPProviderBase.DebugLog("Purchase cancelled " + prop, false);
			OnPurchaseCanceled(prop);
		}
	}
}
