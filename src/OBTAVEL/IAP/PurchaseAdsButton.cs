/*
 * Button that stays active only while ads are enabled, following OnAdsEnabled from Start until
 * OnDestroy; clicking it buys the SKU_ADMOB product.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using OBTAVEL.ADS;

namespace OBTAVEL.IAP
{
	[DisallowMultipleComponent, AddComponentMenu("UI/OBTAVEL/Purchase Ads Button")]
	public class PurchaseAdsButton: PointerClickBase
	{	
		void Start ()
		{
			ManagerGoogle.OnAdsEnabled += EnableButton;
			bool enabled = false;
			// Outside the editor and mobile platforms the button is hidden at start, and clicks do
			// nothing.
			if (Application.isEditor || Application.isMobilePlatform)
				enabled = ManagerGoogle.IsAdmobEnabled ();
			EnableButton (enabled);
		}

		void OnDestroy ()
		{
			ManagerGoogle.OnAdsEnabled -= EnableButton;
		}

		void EnableButton (bool enabled)
		{
			gameObject.SetActive (enabled);
		}

		public override void Click (PointerEventData eventData = null) 
		{
			if (Application.isEditor || Application.isMobilePlatform)
				BillingManagerBase.Purchase ("SKU_ADMOB");
		}
	}
}
