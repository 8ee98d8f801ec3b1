/*
 * Connects the AppLovin SDK to the mediation base class. ProcessParams reads JSON settings, or
 * demo values, into AppLovinParams. The first provider to get valid settings stores the SDK key
 * statically, creates the listener GameObject and initializes the SDK, and every valid call then
 * signals completion after a 1.5 second delayed call. The TrySet*Listener methods build one agent
 * per ad type for the configured zone and record it in static per-type dictionaries keyed by zone
 * ID. SDK events reach the static On* methods through AppLovinEventListener, and those methods
 * find the agent by type and zone and forward the event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using OBTAVEL.ADS.Core.Mediation.Agents;
using UnityEngine;

namespace OBTAVEL.ADS.Core.Mediation
{
[AdsProviderNet(network)]
public sealed class AppLovinProvider : AdProviderBase
{
    /// <summary>
    /// Static, so it is shared by every provider instance. It stays empty until the first valid
    /// ProcessParams, and after that any other instance must supply the same key or its
    /// initialization fails.
    /// </summary>
    private static string SDK_KEY = string.Empty;
    /// <summary>
    /// The only banner size LoadAd accepts; any other size makes the banner agent report not ready.
    /// </summary>
    static readonly AdSize supported_size = AdSize.Standard_banner_320x50;

    /// <summary>
    /// Map zone ID to agent, one map per ad type. They are static so that the static event handlers
    /// can find agents created by any instance. IsZoneOK refuses a zone already present, so a zone
    /// gets at most one agent per type, and nothing in this class removes entries.
    /// </summary>
    static Dictionary<string, AppLovinAgent> banner_agents = new Dictionary<string, AppLovinAgent>();
    static Dictionary<string, AppLovinAgent> interstitial_agents = new Dictionary<string, AppLovinAgent>();
    static Dictionary<string, AppLovinAgent> rewarded_agents = new Dictionary<string, AppLovinAgent>();

    static AppLovinProvider instance;
    const string network = "AppLovin";
    BannerAgent banner;
    InterstitialAgent interstitial;
    RewardedAgent rewarded;
    /// <summary>
    /// Used both as the GameObject name and as the name passed to SetUnityAdListener, which ties
    /// SDK messages to AppLovinEventListener.
    /// </summary>
    const string event_listener_name = "[Applovin]EventLisntener";
    /// <summary>
    /// The SDK setters take a string, so the flag is kept as text.
    /// </summary>
    const string DEBUG_MODE = "false";

    [Serializable]
    public class AppLovinParams
    {
        public string SDK_KEY;
        public string banner_zoneID = string.Empty;
        public string inter_zoneID = string.Empty;
        public string reward_zoneID = string.Empty;

        public AppLovinParams() { }

        public AppLovinParams(string SDK_KEY, string banner_zoneID = "", string inter_zoneID = "", string reward_zoneID = "")
        {
            this.SDK_KEY = SDK_KEY;
            this.banner_zoneID = banner_zoneID;
            this.inter_zoneID = inter_zoneID;
            this.reward_zoneID = reward_zoneID;
        }

        public bool IsValid()
        {
            // True when the SDK key is set together with at least one zone ID. For example, key
            // "k" with only inter_zoneID set is valid, yet TrySetBannerListener then returns false
            // because banner_zoneID is empty.
            return !(string.IsNullOrEmpty(SDK_KEY) || string.IsNullOrEmpty(banner_zoneID)) ||
            !(string.IsNullOrEmpty(SDK_KEY) || string.IsNullOrEmpty(inter_zoneID)) ||
            !(string.IsNullOrEmpty(SDK_KEY) || string.IsNullOrEmpty(reward_zoneID));
        }

        /// <summary>
        /// Only the SDK key goes into the log text, wrapped in brackets; with no key it gives "[]",
        /// and zone IDs are never included.
        /// </summary>
        public string GetNotEmptyParams()
        {
            string p = "[";
            if (!string.IsNullOrEmpty(SDK_KEY))
                p += SDK_KEY;
            p += "]";
            return p;
        }
    }

    /// <summary>
    /// The constructor is private, so Create is the way to build a provider. Create does not cache,
    /// so every call yields a new instance that still shares the static key and agent maps.
    /// </summary>
    AppLovinProvider() { }

    public static AppLovinProvider Create()
    {
        return new AppLovinProvider();
    }

    /// <summary>
    /// Each banner agent subscribes to this in TrySetBannerListener. When the event is raised, each
    /// subscribed banner hides and reports not ready.
    /// </summary>
    private event Action OnOrientationChanged;
    /// <summary>
    /// These values replace parsed JSON when the settings string equals demo_id, and that case also
    /// turns on test ads.
    /// </summary>
    string demo_SDK_KEY { get { return "YOUR_APPLOVIN_DEMO_SDK_KEY"; } }
    string demo_banner_zone { get { return "YOUR_APPLOVIN_DEMO_BANNER_ZONE_ID"; } }
    string demo_interstitial_zone { get { return "YOUR_APPLOVIN_DEMO_INTERSTITIAL_ZONE_ID"; } }
    string demo_rewarded_zone { get { return "YOUR_APPLOVIN_DEMO_REWARDED_ZONE_ID"; } }
    private AppLovinParams settings;

    protected override void ProcessParams(string json_settings)
    {
        bool is_demo = json_settings.Equals(demo_id);
        settings = is_demo
            ? new AppLovinParams(demo_SDK_KEY, demo_banner_zone, demo_interstitial_zone, demo_rewarded_zone)
            : JsonUtility.FromJson<AppLovinParams>(json_settings);

        LogMessage("processing params " + (settings != null ? settings.GetNotEmptyParams() : "none"), false);

        // A valid result either performs the one-time SDK setup or reuses the existing setup when
        // the key matches.
        if (settings != null && settings.IsValid())
        {
            // The SDK has already been set up with a different key by an earlier instance; it is
            // not reconfigured, so this instance fails.
            if (!string.IsNullOrEmpty(SDK_KEY) && !SDK_KEY.Equals(settings.SDK_KEY))
            {
                OnInitialized(false, "Current SDK key [" + SDK_KEY + "] but trying [" + settings.SDK_KEY + "]");
                return;
            }

            if (string.IsNullOrEmpty(SDK_KEY))
            {
                SDK_KEY = settings.SDK_KEY;

                // The listener object exists and its name is registered before the SDK is
                // initialized. DontDestroyOnLoad keeps it alive across scene loads so events keep
                // reaching AppLovinEventListener.
                var message_go = new GameObject(event_listener_name, typeof(AppLovinEventListener));
                GameObject.DontDestroyOnLoad(message_go);
                AppLovin.SetUnityAdListener(event_listener_name);

                AppLovin.SetSdkKey(SDK_KEY);
                AppLovin.InitializeSdk();

                // Set only on the instance that did the SDK setup. UpdateConsent forwards consent
                // only when this flag is set.
                first_instance = true;

                // Demo settings force test ads on; otherwise the DEBUG_MODE string decides.
                AppLovin.SetTestAdsEnabled(is_demo ? "true" : DEBUG_MODE);
                AppLovin.SetVerboseLoggingOn(DEBUG_MODE);
            }

            // Reached both after first-time setup and when a later instance reuses the same key.
            DelayedCallHandler.DelayedCall(OnInitializedDone, 1.5f, true);
        }
        else
        {
            // Reached when JSON parsing gave null, when the key is empty, or when all three zone
            // IDs are empty.
            OnInitialized(false, "not all params received");
        }
    }

    protected override void UpdateConsent()
    {
        if (first_instance)
            AppLovin.SetHasUserConsent(GetConsent());
    }

    /// <summary>
    /// Returns null for any type other than the three ad types, for example AdType.Test.
    /// </summary>
    private Dictionary<string, AppLovinAgent> GetContainer(AdType type)
    {
        if (type == AdType.Interstitial)
            return interstitial_agents;
        if (type == AdType.Banner)
            return banner_agents;
        if (type == AdType.Rewarded)
            return rewarded_agents;

        return null;
    }

    /// <summary>
    /// Example: a null or empty zone gives false, and so does a zone already in the container; only
    /// a new, non-empty zone passes. This keeps the agent constructor from throwing on an empty
    /// zone.
    /// </summary>
    private bool IsZoneOK(string zoneID, Dictionary<string, AppLovinAgent> container)
    {
        return !string.IsNullOrEmpty(zoneID)
        && !container.ContainsKey(zoneID);
    }

    protected override string GetNetwork() { return network; }

    protected override IBannerAgent GetBannerAgent()
    {
        return banner;
    }

    protected override IInterstitialAgent GetInterstitialAgent()
    {
        return interstitial;
    }

    protected override IRewardedAgent GetReweardedAgent()
    {
        return rewarded;
    }

    /// <summary>
    /// True only when at least one landscape orientation and at least one portrait orientation are
    /// allowed for autorotation.
    /// </summary>
    private static bool CanChangeOrientation()
    {
        return (Screen.autorotateToLandscapeLeft || Screen.autorotateToLandscapeRight)
            && (Screen.autorotateToPortrait || Screen.autorotateToPortraitUpsideDown);
    }

    private bool first_instance = false;

    /// <summary>
    /// Returns false if settings is null (no valid ProcessParams yet), if the banner zone is empty,
    /// or if that zone already has an agent. On success the new agent replaces the banner field,
    /// goes into the static map and subscribes to orientation changes.
    /// </summary>
    public override bool TrySetBannerListener(IBannerListener listener)
    {
        if (settings != null)
        {
            var zoneID = settings.banner_zoneID;
            if (IsZoneOK(zoneID, banner_agents))
            {
                banner = new BannerAgent(zoneID, listener);
                banner_agents[zoneID] = banner;
                OnOrientationChanged += banner.OnOrientationChanged;
                return banner != null;
            }
        }

        return false;
    }

    /// <summary>
    /// Follows the same rules as the banner case, for the interstitial zone. There is no
    /// orientation subscription.
    /// </summary>
    public override bool TrySetInterListener(IInterstitialListener listener)
    {
        if (settings != null)
        {
            var zoneID = settings.inter_zoneID;
            if (IsZoneOK(zoneID, interstitial_agents))
            {
                interstitial = new InterstitialAgent(zoneID, listener);
                interstitial_agents[zoneID] = interstitial;
                return interstitial != null;
            }
        }

        return false;
    }

    /// <summary>
    /// Follows the same rules, for the rewarded zone.
    /// </summary>
    public override bool TrySetRewardedListener(IRewardedListener listener)
    {
        if (settings != null)
        {
            var zoneID = settings.reward_zoneID;
            if (IsZoneOK(zoneID, rewarded_agents))
            {
                rewarded = new RewardedAgent(zoneID, listener);
                rewarded_agents[zoneID] = rewarded;
                return rewarded != null;
            }
        }

        return false;
    }

    /// <summary>
    /// Common base for the three agent kinds. It holds the zone ID that GetAgent matches against
    /// incoming events.
    /// </summary>
    abstract class AppLovinAgent : AdAgent
    {
        protected string zoneID;

        public AppLovinAgent(string zoneID, IBannerListener listener) : base(listener)
        {
            // An empty zone is rejected here. The TrySet methods filter empty zones through
            // IsZoneOK before construction.
            if (string.IsNullOrEmpty(zoneID))
                throw new ArgumentNullException("zoneID", "not allowed empty adZones");
            
            this.zoneID = zoneID;
        }

        public string GetZoneID()
        {
            return zoneID;
        }

        /// <summary>
        /// These do nothing by default. The static OnAdShown, OnAdCompleted and OnAdClosed call
        /// them, and subclasses override the ones they need.
        /// </summary>
        public virtual void AdShown() { }
        public virtual void AdCompleted() { }
        public virtual void AdClosed() { }
    }

    /// <summary>
    /// Banner state: size_ok records whether the last LoadAd got the supported size, and on_air
    /// means a show was issued and not yet hidden. is_visible is -1 after a hide or close, 0 while
    /// waiting for the displayed event, and 1 once that event arrives. on_air_time counts seconds
    /// toward the 30 second refresh run by refresh_timer.
    /// </summary>
    class BannerAgent : AppLovinAgent, IBannerAgent
    {
        bool size_ok;
        bool on_air;
        const float banner_refresh_interval = 30;
        float on_air_time;
        int is_visible;
        Coroutine refresh_timer;

        public BannerAgent(string zoneID, IBannerListener listener) : base(zoneID, listener)
        {}

        /// <summary>
        /// After an orientation change the banner is taken down and marked not ready, so it must be
        /// loaded again.
        /// </summary>
        public void OnOrientationChanged()
        {
            HideAd();
            AdReadyChanged(false, "Orientation_changed");
        }

        public override void DisposeAd()
        {
            HideAd();
        }

        public override bool IsAdReady()
        {
            // Needs both a supported size and the inherited ad_ready flag.
            return size_ok && ad_ready;
        }

        public override void LoadAd(bool position_changed, bool size_changed)
        {
            var size = listener.GetSize();

            // Example: a Smart_banner size, or any size other than 320x50, clears size_ok, hides
            // the banner and reports "NotSupportedSize".
            if (AdSize.Smart_banner.Equals(size) || !supported_size.Equals(size))
            {
                size_ok = false;
                DisposeAd();
                AdReadyChanged(false, "NotSupportedSize");
                return;
            }

            size_ok = true;
            // Any banner on air is hidden first. Since ShowAd renders only when not on air, the
            // next show uses the position set below.
            HideAd();

            float x, y;
            ConvertPosition(listener.GetPosition(), out x, out y);
            AppLovin.SetAdPosition(x, y);

            // An ad that is already ready is reported again rather than requested again.
            if (!IsAdReady())
                RequestAd();
            else
                AdReadyChanged(true);
        }

        /// <summary>
        /// Maps each AdPosition to the coordinate pair that SetAdPosition takes. Bottom and the
        /// default share BottomLeft's pair, and BottomPhone_320x50 shares BottomRight's pair.
        /// </summary>
        private void ConvertPosition(AdPosition pos, out float x, out float y)
        {
            switch (pos)
            {
                case AdPosition.TopLeft:	x = -10000; y = -40000; break;
                case AdPosition.TopCenter:	x = -20000; y = -40000; break;
                case AdPosition.TopRight:	x = -30000; y = -40000; break;
                case AdPosition.Bottom:		x = -10000; y = -50000; break;
                case AdPosition.BottomLeft:	x = -10000; y = -50000; break;
                case AdPosition.BottomRight:x = -30000; y = -50000; break;
                case AdPosition.BottomCenter:	x = -20000; y = -50000; break;
                case AdPosition.BottomPhone_320x50: x = -30000; y = -50000; break;
                default:	x = -10000; y = -50000; break;
            }
        }

        private void RequestAd()
        {
            AppLovin.LoadAd(zoneID);
        }

        public override void AdShown()
        {
            // This is plain assignment of 1, which IsVisible treats as shown.
            is_visible = +1;
        }

        public override void AdClosed()
        {
            is_visible = -1;
        }

        public override void AdReadyChanged(bool ready, string error = "")
        {
            // A successful load while on air is a refresh triggered by DelayedRefresh, so the new
            // ad is rendered at once instead of being reported as ready. Failures, and loads made
            // while off air, go to the base handling.
            if (ready && on_air)
                RenderAd();
            else
                base.AdReadyChanged(ready, error);
        }

        /// <summary>
        /// Waits one second, then gives up if no displayed event has set is_visible above zero.
        /// Otherwise it counts whole seconds until on_air_time reaches 30 and requests a new ad;
        /// the ready event then re-renders the banner, which restarts this coroutine. Example:
        /// starting from 0, the loop runs 30 times, so the request comes about 31 seconds after
        /// rendering.
        /// </summary>
        private IEnumerator DelayedRefresh()
        {
            yield return new WaitForSeconds(1f);

            if (!IsVisible())
            {
                HideAd();
                AdReadyChanged(false, "ad failed to render");
                yield break;
            }

            while (on_air_time < banner_refresh_interval)
            {
                on_air_time += 1;
                yield return new WaitForSeconds(1f);
            }

            on_air_time = 0;
            RequestAd();
        }

        private bool IsVisible()
        {
            return is_visible > 0;
        }

        private void SetOnAir(bool param)
        {
            Debug.Log("[AppLovinUnity] Set onAir " + param + " for zone " + zoneID);
            on_air = param;

            // The running timer is stopped before a new one may start, so each agent has at most
            // one refresh coroutine.
            CoroutineHandler.Stop(refresh_timer);

            if (on_air)
                refresh_timer = CoroutineHandler.Start(DelayedRefresh(), false);
        }

        public override void ShowAd()
        {
            Debug.Log("[AppLovinUnity] ShowAd on_air=" + on_air + " for zone " + zoneID);
            // Calls made while the banner is already on air do nothing.
            if (IsAdReady() && !on_air) RenderAd();
        }

        private void RenderAd()
        {
            SetOnAir(true);
            // Reset to 0 so that DelayedRefresh counts the banner as shown only if a displayed
            // event arrives after this render.
            is_visible = 0;
            AppLovin.ShowAd(zoneID);
        }

        public void HideAd()
        {
            // When not on air this does nothing, so it is safe to call repeatedly from LoadAd,
            // DisposeAd and orientation changes.
            if (on_air)
            {
                Debug.Log("[AppLovinUnity] HideAd for zone " + zoneID);
                SetOnAir(false);
                is_visible = -1;
                AppLovin.HideAd();
            }
        }
    }

    class InterstitialAgent : AppLovinAgent, IInterstitialAgent
    {
        public InterstitialAgent(string zoneID, IInterstitialListener listener) : base(zoneID, listener)
        {

        }

        public override void LoadAd(bool position_changed, bool size_changed)
        {
            // Runs only when the inherited ad_loading flag is false. The base LoadAd runs before
            // the SDK preload request.
            if (!ad_loading)
            {
                base.LoadAd(position_changed, size_changed);
                AppLovin.PreloadInterstitial(zoneID);
            }
        }

        public override void DisposeAd()
        {

        }

        public override bool IsAdReady()
        {
            // Readiness is asked of the SDK for this zone each time rather than taken from a
            // stored flag.
            return AppLovin.HasPreloadedInterstitial(zoneID);
        }

        public override void ShowAd()
        {
            if (string.IsNullOrEmpty(zoneID))
                AppLovin.ShowInterstitial();
            else
            {
                AppLovin.ShowInterstitialForZoneId(zoneID);
            }
        }

        public override void AdClosed()
        {
            // ad_ready is refreshed from the SDK before the listener is told, so the listener sees
            // the current state.
            ad_ready = IsAdReady();
            ((IInterstitialListener)listener).OnClosed();
        }

        public override void AdShown()
        {
            ((IInterstitialListener)listener).OnShown();
        }
    }

    class RewardedAgent : AppLovinAgent, IRewardedAgent
    {
        public RewardedAgent(string zoneID, IRewardedListener listener) : base(zoneID, listener)
        {

        }

        public override void LoadAd(bool position_changed, bool size_changed)
        {
            // Unlike the interstitial agent, this sends the request every time, with no ad_loading
            // check and no base call.
            AppLovin.LoadRewardedInterstitial(zoneID);
        }

        public override void AdClosed()
        {
            ad_ready = IsAdReady();
            ((IInterstitialListener)listener).OnClosed();
        }

        public override void AdShown()
        {
            ((IInterstitialListener)listener).OnShown();
        }

        public override void AdCompleted()
        {
            ((IRewardedListener)listener).OnCompleted();
        }

        public override void DisposeAd()
        {

        }

        public override bool IsAdReady()
        {
            // Readiness comes from the SDK's rewarded state for this zone.
            return AppLovin.IsIncentInterstitialReady(zoneID);
        }

        public override void ShowAd()
        {
            AppLovin.ShowRewardedInterstitialForZoneId(zoneID);
        }
    }

    /// <summary>
    /// Each static On* handler sends the event to the agent registered for its type and zone. If no
    /// agent matches, the event is dropped without effect.
    /// </summary>
    public static void OnAdReadyChanged(AdType ad_type, string zoneID, bool ready, string error = "")
    {
        var agent = GetAgent(ad_type, zoneID);
        if (agent != null)
            agent.AdReadyChanged(ready, error);
    }

    public static void OnAdClicked(AdType ad_type, string zoneID)
    {
        var agent = GetAgent(ad_type, zoneID);
        if (agent != null)
            agent.AdClicked();
    }

    public static void OnAdShown(AdType ad_type, string zoneID)
    {
        var agent = GetAgent(ad_type, zoneID);
        if (agent != null)
            agent.AdShown();
    }

    public static void OnAdClosed(AdType ad_type, string zoneID)
    {
        var agent = GetAgent(ad_type, zoneID);
        if (agent != null)
            agent.AdClosed();
    }

    public static void OnAdCompleted(AdType ad_type, string zoneID)
    {
        var agent = GetAgent(ad_type, zoneID);
        if (agent != null)
            agent.AdCompleted();
    }

    private static AppLovinAgent GetAgent(AdType type, string zoneID)
    {
        // Stays null for AdType.Test and for zones with no registered agent, because TryGetValue
        // leaves null when the key is missing.
        AppLovinAgent agent = null;
        switch (type)
        {
            case AdType.Interstitial: interstitial_agents.TryGetValue(zoneID, out agent); break;
            case AdType.Rewarded: rewarded_agents.TryGetValue(zoneID, out agent); break;
            case AdType.Banner: banner_agents.TryGetValue(zoneID, out agent); break;
            default: break;
        }

        return agent;
    }
}
}
