/*
 * Entry point for ads. A static awake hook installs a single AdsManager into AdsInterop, and
 * InitAds then records the enabled flag, listens for enable changes and loads settings. Each
 * public call picks the banner, interstitial or rewarded manager for the requested type and
 * returns a neutral result when that manager does not exist.
 */
using UnityEngine;
using OBTAVEL.ADS.Core;

namespace OBTAVEL.ADS.Core
{
    /// <summary>
    /// Marks a class as a provider for the named ad network; singleton defaults to false, and
    /// method holds the name "Create".
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class AdsProviderNetAttribute : System.Attribute
    {
        public const string method = "Create";
        public readonly string network;
        public readonly bool singleton;

        public AdsProviderNetAttribute(string network)
        {
            this.network = network;
            this.singleton = false;
        }

        public AdsProviderNetAttribute(string network, bool singleton)
        {
            this.network = network;
            this.singleton = singleton;
        }
    }

    internal sealed class AdsManager : IAdsManager
    {
        /// <summary>
        /// This constant is the minimum time in seconds between requests.
        /// </summary>
        internal const float minumum_request_interval = 15f;
        /// <summary>
        /// This prefix is combined with the ad type name to form the PlayerPrefs key that
        /// GetLastInfo reads; for example, Banner gives "lastadsinfoshowmediationBanner".
        /// </summary>
        internal const string last_info_prefs = "lastadsinfoshowmediation";
        private static BannerManager banner_manager;
        private static InterstitialManager interstitial_manager;
        private static RewardedManager rewarded_manager;
        private static bool enabled;

        public static ProviderStatus[] all_providers;
        

        [OBTAVEL.AwakeStatic(false)]
        public static void StaticAwake()
        {
            AwakeStatic.Done(typeof(AdsManager));
            AdsInterop.manager = new AdsManager();
        }

        /// <summary>
        /// Only the banner and interstitial managers are switched here; managers that have not been
        /// created are skipped.
        /// </summary>
        private static void EnableAds(bool enabled)
        {
            Log("Enable status: " + enabled);

            AdsManager.enabled = enabled;
            if (enabled)
            {
                if (banner_manager != null)
                {
                    banner_manager.OnEnable();
                }

                if (interstitial_manager != null)
                {
                    interstitial_manager.OnEnable();
                }
            }
            else
            {
                if (banner_manager != null)
                {
                    banner_manager.OnDisable();
                }
                if (interstitial_manager != null)
                {
                    interstitial_manager.OnDisable();
                }
            }
        }

        public static void Log(string message)
        {
            Debug.Log("AdsManager: " + message);
        }

        public static void LogWarning(string message)
        {
            Debug.LogWarning("AdsManager: " + message);
        }

        public static void LogError(string message)
        {
            Debug.LogError("AdsManager: " + message);
        }

        private AdManagerBase GetManager(AdType type)
        {
            switch (type)
            {
                case AdType.Banner:
                    return banner_manager;

                case AdType.Interstitial:
                    return interstitial_manager;

                case AdType.Rewarded:
                    return rewarded_manager;

                default:
                    return null;
            }
        }

        private void CreateOrUpdateProviders(AdsSettingsData settings)
        {
            // A provider already made for the same info is kept; the others are made by their network's Create.
            var creators = new System.Func<IAdProvider>[settings.providers.Length];
            AdsSettings.FindCreateProviders(settings.providers, creators);
            var providers = new ProviderStatus[settings.providers.Length];
            for (var i = 0; i < providers.Length; i++)
            {
                providers[i] = all_providers == null ? null : System.Array.Find(all_providers, p => p.info.Equals(settings.providers[i]));
                if (providers[i] == null)
                {
                    providers[i] = new ProviderStatus(settings.providers[i], creators[i] == null ? null : creators[i]());
                }
            }
            all_providers = providers;
            Log("Providers: " + string.Join(", ", System.Array.ConvertAll(providers, p => p.GetName() + (p.state == AdStatus.NotEnabled ? " (none)" : string.Empty))));

            banner_manager = new BannerManager(settings.Banner, providers, banner_manager);
            interstitial_manager = new InterstitialManager(settings.Interstitial, providers, interstitial_manager);
            rewarded_manager = new RewardedManager(settings.Rewarded, providers, rewarded_manager);
            foreach (var provider in providers)
            {
                if (provider.state == AdStatus.None)
                {
                    provider.Init(settings.childrenTagged, settings.forFamilies, OnProviderInitialized);
                }
            }
            EnableAds(enabled);
            rewarded_manager.OnEnable();
        }

        private static void OnProviderInitialized(ProviderStatus provider)
        {
            banner_manager.CreateListener(provider);
            interstitial_manager.CreateListener(provider);
            rewarded_manager.CreateListener(provider);
        }

        /// <summary>
        /// Subscribes to AdsInterop.OnAdsEnabled on each call, so calling it more than once adds
        /// EnableAds again.
        /// </summary>
        public void InitAds(bool ads_enabled)
        {
            enabled = ads_enabled;
            AdsInterop.OnAdsEnabled += EnableAds;

            AdsSettings.Load(CreateOrUpdateProviders);
        }

        public void SetConsent(bool consent)
        {
            if (all_providers == null)
            {
                return;
            }
            foreach (var provider in all_providers)
            {
                provider.SetConsent(consent);
            }
        }

        /// <summary>
        /// Returns false when no manager exists for the type; otherwise it returns the manager's
        /// own result.
        /// </summary>
        public bool ShowAd(AdType type)
        {
            Debug.Log("AdsManager  ShowAd!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!" + " AdType =" + type.ToString().Color());

            var manager = GetManager(type);
            return manager != null && manager.Show();
        }

        public bool HideAd(AdType type)
        {
            var manager = GetManager(type);
            return manager != null && manager.Hide();
        }

        public bool IsAdLoaded(AdType type)
        {
            var manager = GetManager(type);
            return manager != null && manager.IsReady();
        }

        /// <summary>
        /// With an active provider, this returns that provider's identifier and the last mediation
        /// name. Otherwise it returns the stored label and an empty mediation name; a type with no
        /// manager gets two empty strings.
        /// </summary>
        public void GetLastInfo(AdType type, out string label, out string mediation)
        {
            var manager = GetManager(type);

            if (manager == null)
            {
                label = string.Empty;
                mediation = string.Empty;
                return;
            }

            if (manager.active_index > -1)
            {
                label = manager[manager.active_index].info.identifier;
                mediation = manager.last_mediation_name;
            }
            else
            {
                label = PlayerPrefs.GetString(last_info_prefs + type.ToString());
                mediation = string.Empty;
            }
        }

        /// <summary>
        /// Returns an empty array instead of null, so callers can loop over the result without a
        /// check.
        /// </summary>
        public IAdStatus[] GetStatus(AdType type)
        {
            var manager = GetManager(type);
            if (manager == null)
            {
                return new IAdStatus[0];
            }
            return manager.GetStatus();
        }
    }
}
