/*
 * The bridge between the game and the ads manager. It holds the manager, passes the ads' on/off
 * switch and banner refreshes to it as events, and hands what the managers see back to the game:
 * the providers' status, interstitial and rewarded shown or closed, and the small banner coming
 * on or off the screen (its position and size are kept while it is on screen).
 */
using System;
using OBTAVEL.ADS.Core;

namespace OBTAVEL.ADS
{
    public static class AdsInterop
    {
        public static IAdsManager manager { get; set; }

        public static event Action<bool> OnAdsEnabled;
        /// <summary>
        /// A banner came on the screen; true when it took the place of another provider's banner.
        /// </summary>
        public static event Action<bool> OnShowBannerAd;
        public static event Action OnHideBannerAd;
        /// <summary>
        /// The small banner is asked to move or resize; None or a null size leave that part as it is.
        /// </summary>
        public static event Action<AdPosition, AdSize> OnRefreshBannerAd;

        internal static AdPosition banner_position = AdPosition.None;
        internal static AdSize banner_size;

        /// <summary>
        /// Logged when the ads debug setting is on.
        /// </summary>
        public static void SetStatus(AdType type, string identifier, bool ready)
        {
            OBTAVEL.Analytics.AdEventsListener.AdEvent(identifier, type, ready);
            if (OBTAVELSettings.settings.ads_manager_debug)
            {
                AdsManager.Log(type + " " + identifier + (ready ? " ready" : " not ready"));
            }
        }

        public static void InterstitialShown()
        {
            AdsManager.Log("Interstitial shown");
        }

        public static void InterstitialClosed()
        {
            AdsManager.Log("Interstitial closed");
            ManagerGoogle.InterstitialClosed();
        }

        internal static void RewardedCompleted()
        {
            ManagerGoogle.RewardedCompleted();
        }

        internal static void RewardedClosed()
        {
            ManagerGoogle.RewardedClosed();
        }

        internal static void EnableAds(bool enabled)
        {
            if (OnAdsEnabled != null)
            {
                OnAdsEnabled(enabled);
            }
        }

        internal static void RefreshBanner(AdPosition position, AdSize size)
        {
            if (OnRefreshBannerAd != null)
            {
                OnRefreshBannerAd(position, size);
            }
        }

        internal static void BannerShown(AdPosition position, AdSize size, bool replaced)
        {
            banner_position = position;
            banner_size = size;
            if (OnShowBannerAd != null)
            {
                OnShowBannerAd(replaced);
            }
        }

        internal static void BannerHidden()
        {
            banner_position = AdPosition.None;
            banner_size = null;
            if (OnHideBannerAd != null)
            {
                OnHideBannerAd();
            }
        }
    }
}
