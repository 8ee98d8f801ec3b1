using UnityEngine;

namespace OBTAVEL.IAP
{
	/// <summary>
	/// A store provider: registers with the billing manager (the highest priority is used), carries out
	/// purchases and restores, and reports their results back to it.
	/// </summary>
	public abstract class IAPProviderBase
	{
		public abstract byte priority { get; }

		public static bool TryInit(IAPProviderBase provider)
		{
			var current = BillingManagerBase.provider;
			if (current != null && current.priority >= provider.priority)
			{
				DebugLog(provider.GetType().Name + " not used: " + current.GetType().Name + " has priority", false);
				return false;
			}
			BillingManagerBase.provider = provider;
			DebugLog("Store provider: " + provider.GetType().Name, false);
			return true;
		}

		public static void DebugLog(string message, bool isError)
		{
			if (isError)
				Debug.LogError("IAP: " + message);
			else
				Debug.Log("IAP: " + message);
		}

		protected static void ResultProductsRestore(bool success)
		{
			BillingManagerBase.ResultProductsRestore(success);
		}

		protected static void PurchaseFailed()
		{
			BillingManagerBase.PurchaseFailed();
		}

		public abstract void OnPreparationPurchase(ProductProperties prop);

		public abstract void OnPreparationProductsRestore();
	}
}
