using System;
using UnityEngine;
using OBTAVEL.ADS;
using OBTAVEL.ADS.Core;
using OBTAVEL.IAP;

namespace OBTAVEL
{
	/// <summary>
	/// The game's ads front: starts the ads manager at boot, shows interstitials no more often than the settings' interval,
	/// rewarded videos with their success and failure callbacks, and the small and native banners through their lifecycles.
	/// Ads are on until the remove-ads product (SKU_ADMOB) is bought.
	/// </summary>
	public static class ManagerGoogle
	{
		public static event Action<bool> OnAdsEnabled;
		public static event Action OnInterstitialClosed;
		public static event Action OnRewardedClosed;

		public static SmallBannerAdLifecycle small_banner_lifecycle;
		public static NativeBannerAdLifecycle native_banner_lifecycle;

		private static float last_interstitial_time = float.NegativeInfinity;
		private static Action rewarded_success;
		private static Action rewarded_fail;
		private static bool rewarded_completed;

		[AwakeStatic(true)]
		private static void Init()
		{
			AwakeStatic.Done(typeof(ManagerGoogle));
			small_banner_lifecycle = new SmallBannerAdLifecycle();
			native_banner_lifecycle = new NativeBannerAdLifecycle();
			BillingManagerBase.OnPurchaseSucceded += OnProductChanged;
			BillingManagerBase.OnPurchaseCanceled += OnProductChanged;
			if (AdsInterop.manager != null)
				AdsInterop.manager.InitAds(IsAdmobEnabled());
		}

		public static bool IsAdmobEnabled()
		{
			return !BillingManagerBase.IsProductPurchased(Products.SKU_ADMOB.ToString());
		}

		private static void OnProductChanged(ProductProperties product)
		{
			if (product.product != Products.SKU_ADMOB.ToString())
				return;
			bool enabled = IsAdmobEnabled();
			Log("Ads enabled: " + enabled);
			AdsInterop.EnableAds(enabled);
			if (OnAdsEnabled != null)
				OnAdsEnabled(enabled);
		}

		/// <summary>
		/// The interval to the next interstitial starts again now.
		/// </summary>
		public static void ResetLastInterstitialTime()
		{
			last_interstitial_time = Time.realtimeSinceStartup;
		}

		private static bool IntervalPassed()
		{
			return Time.realtimeSinceStartup - last_interstitial_time >= OBTAVELSettings.settings.interstitial_interval;
		}

		public static void ShowInterstitial()
		{
			ShowInterstitial(true, false);
		}

		/// <summary>
		/// Shows a loaded interstitial. use_interval: not before the interval since the last one has passed;
		/// ignore_disabled: also when ads are switched off. True when it is shown; OnInterstitialClosed follows.
		/// </summary>
		public static bool ShowInterstitial(bool use_interval, bool ignore_disabled)
		{
			if (!ignore_disabled && !IsAdmobEnabled())
				return false;
			if (use_interval && !IntervalPassed())
			{
				Log("Interstitial skipped: the interval has not passed");
				return false;
			}
			if (AdsInterop.manager == null || !AdsInterop.manager.ShowAd(AdType.Interstitial))
			{
				Log("Interstitial not ready");
				return false;
			}
			ResetLastInterstitialTime();
			return true;
		}

		internal static void InterstitialClosed()
		{
			if (OnInterstitialClosed != null)
				OnInterstitialClosed();
		}

		/// <summary>
		/// Shows a loaded rewarded video, with the same two conditions as ShowInterstitial. onSuccess is called when the video
		/// is watched to the end, onFail when it is closed before, or at once (with false returned) when none can show.
		/// </summary>
		public static bool TryShowRewardedVideoAd(Action onSuccess, Action onFail, bool use_interval, bool ignore_disabled)
		{
			if ((ignore_disabled || IsAdmobEnabled()) && (!use_interval || IntervalPassed())
				&& AdsInterop.manager != null && AdsInterop.manager.ShowAd(AdType.Rewarded))
			{
				rewarded_success = onSuccess;
				rewarded_fail = onFail;
				rewarded_completed = false;
				return true;
			}
			Log("Rewarded video can't be shown");
			if (onFail != null)
				onFail();
			return false;
		}

		internal static void RewardedCompleted()
		{
			rewarded_completed = true;
		}

		internal static void RewardedClosed()
		{
			Action result = rewarded_completed ? rewarded_success : rewarded_fail;
			rewarded_success = null;
			rewarded_fail = null;
			rewarded_completed = false;
			if (result != null)
				result();
			if (OnRewardedClosed != null)
				OnRewardedClosed();
		}

		/// <summary>
		/// save: the banner's lifecycle keeps it as the visibility to return to. pos None leaves the position as it is.
		/// </summary>
		public static void ShowSmallBanner(bool save, AdPosition pos)
		{
			small_banner_lifecycle.Refresh(pos, null);
			small_banner_lifecycle.SetVisible(true, save);
		}

		public static void HideSmallBanner(bool save)
		{
			small_banner_lifecycle.SetVisible(false, save);
		}

		public static void RefreshSmallBanner(AdPosition pos, AdSize size)
		{
			small_banner_lifecycle.Refresh(pos, size);
		}

		public static void ShowNativeBanner(bool save)
		{
			native_banner_lifecycle.SetVisible(true, save);
		}

		public static void HideNativeBanner(bool save)
		{
			native_banner_lifecycle.SetVisible(false, save);
		}

		public static void RefreshNativeBanner(AdPosition pos, AdSize size)
		{
			native_banner_lifecycle.Refresh(pos, size);
		}

		/// <summary>
		/// The small banner's size on the screen in pixels; zero while none is on the screen.
		/// </summary>
		public static Vector2 GetBannerSizeInPX()
		{
			return AdsInterop.banner_size == null ? Vector2.zero : AdUtils.GetSizeInPX(AdsInterop.banner_size);
		}

		/// <summary>
		/// The small banner's position on the screen; None while none is on the screen.
		/// </summary>
		public static AdPosition GetAdPos()
		{
			return AdsInterop.banner_position;
		}

		private static void Log(string message)
		{
			if (OBTAVELSettings.settings.manager_google_debug)
				Debug.Log("ManagerGoogle: " + message);
		}
	}
}
