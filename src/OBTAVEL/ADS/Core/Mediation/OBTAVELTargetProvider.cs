/*
 * Implements the provider and agent-factory interfaces directly, using its own small Interstitial
 * and Banner classes instead of SDK agents. Init fills settings from the JSON, falls back to the
 * default kit when the string is empty or parsing throws, and then always reports success to the
 * listener. Each TrySet…Listener creates its object only on the first call. The ready, show, hide
 * and dispose calls are routed by AdType to whichever object exists, and they do nothing for types
 * that were never set.
 */
using OBTAVEL.ADS.Core.Mediation.Agents;
using System;
using UnityEngine;


namespace OBTAVEL.ADS.Core.Mediation {
    [AdsProviderNet("OBTAVELTarget")]
    public class OBTAVELTargetProvider : IAdProvider, IAdAgentFactory {
        /// <summary>
        /// Has no fields, so a parsed kit and a default kit carry no values; IsInitialized only
        /// checks that one is present.
        /// </summary>
        [Serializable]
        class ServerParamsKit {
            public ServerParamsKit() { }

            public static ServerParamsKit CreateDefault() {
                return new ServerParamsKit() {
                };
            }
        }

        ServerParamsKit settings;
        Interstitial interstitial;
        Interstitial rewarded;
        Banner banner;

        public OBTAVELTargetProvider() {
            
        }

        public static IAdProvider Create() {
            return new OBTAVELTargetProvider();
        }

        /// <summary>
        /// A parse error is logged and replaced by the default kit rather than failing Init, and
        /// the listener is told that initialization succeeded either way.
        /// </summary>
        public void Init(MediationInfo info, IAdProviderListener listener, bool children_tagged, bool for_families) {
            if (string.IsNullOrEmpty(info.settings)) {
                settings = ServerParamsKit.CreateDefault();
            }
            else {
                try {
                    settings = JsonUtility.FromJson<ServerParamsKit>(info.settings);
                }
                catch (Exception e) {
                    OBTAVEL.Utils.LogException(e, "Ads OBTAVEL Target");
                    settings = ServerParamsKit.CreateDefault();
                }
            }

            if (!string.IsNullOrEmpty(info.label)) {
                
            }

            listener.OnInitialized(true, this, AdNetwork.OBTAVELTarget);
        }

        public void SetLocation(string location) {
            if (settings != null) {
                
            }
        }

        void IAdProvider.SetConsent(bool consent) {
            
        }

        public string GetMediationName(AdType type) {
            return "1.0";
        }

        /// <summary>
        /// Only the first listener is accepted; later calls return false and keep the existing
        /// object. The rewarded object is the same Interstitial class with handleComplete set to
        /// true.
        /// </summary>
        public bool TrySetInterListener(IInterstitialListener listener) {
            if (interstitial == null) {
                interstitial = new Interstitial(listener, false);
                return true;
            }
            return false;
        }

        public bool TrySetRewardedListener(IRewardedListener listener) {
            if (rewarded == null) {
                rewarded = new Interstitial(listener, true);
                return true;
            }
            return false;
        }

        public bool TrySetBannerListener(IBannerListener listener) {
            if (banner == null) {
                banner = new Banner(listener);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Readiness is read from each object's loaded flag, with Video mapped to the interstitial
        /// and Reward to the rewarded object; any other type, or a missing object, gives false.
        /// </summary>
        public bool IsAdReady(AdType type) {
            switch (type) {
                case AdType.Banner: return banner != null && banner.loaded;
                case AdType.Video: return interstitial != null && interstitial.loaded;
                case AdType.Reward: return rewarded != null && rewarded.loaded;
            }
            return false;
        }

        public bool IsInitialized() {
            return settings != null;
        }

        /// <summary>
        /// Returns false for every type and requests nothing.
        /// </summary>
        public bool RequestAd(AdType type, bool position_changed, bool size_changed) {
            return false;
        }

        public void ShowAd(AdType type) {
            switch (type) {
                case AdType.Video: {
                        if (interstitial != null) interstitial.Show();
                        break;
                    }
                case AdType.Reward: {
                        if (rewarded != null) rewarded.Show();
                        break;
                    }
                case AdType.Banner: {
                        if (banner != null) banner.SetVisible(true);
                        break;
                    }
            }
        }

        /// <summary>
        /// Disposing only clears the loaded flag and leaves the object in place, so a later
        /// TrySet…Listener for that type still returns false.
        /// </summary>
        void IAdProvider.DisposeAd(AdType type) {
            switch (type) {
                case AdType.Video: {
                        if (interstitial != null) interstitial.Dispose();
                        break;
                    }
                case AdType.Reward: {
                        if (rewarded != null) rewarded.Dispose();
                        break;
                    }
                case AdType.Banner: {
                        if (banner != null) banner.Dispose();
                        break;
                    }
            }
        }

        /// <summary>
        /// Only banners can be hidden; other types are ignored.
        /// </summary>
        void IAdProvider.HideAd(AdType type) {
            if (type == AdType.Banner) {
                if (banner != null) {
                    banner.SetVisible(false);
                }
            }
        }

        class Interstitial : IDisposable {
            readonly IInterstitialListener listener;
            readonly bool handleComplete;

            public bool loaded;

            /// <summary>
            /// A null listener is rejected here, so later code can use listener without checking
            /// it.
            /// </summary>
            public Interstitial(IInterstitialListener listener, bool handleComplete) {
                if (listener == null) {
                    throw new ArgumentNullException("listener");
                }
                this.listener = listener;
                this.handleComplete = handleComplete;
            }

            public void Show() {
                
            }

            public void Dispose() {
                loaded = false;
            }
        }

        class Banner {
            readonly IBannerListener listener;

            public bool loaded;
            public float update_rate = 30f;

            /// <summary>
            /// A null listener is rejected here, so OnBannerClick can call the listener without
            /// checking it.
            /// </summary>
            public Banner(IBannerListener listener) {
                if (listener == null) {
                    throw new ArgumentNullException("listener");
                }

                this.listener = listener;
            }

            void OnBannerClick() {
                listener.OnClick();
            }

            void OnDurationDone() {
                RequestNewBanner();
            }

            /// <summary>
            /// Exceptions are logged and turned into a false result rather than reaching
            /// OnDurationDone.
            /// </summary>
            bool RequestNewBanner() {
                try {
                    
                    return true;
                }
                catch (Exception e) {
                    OBTAVEL.Utils.LogException(e, "OBTAVELTarget");
                }
                return false;
            }

            public void SetVisible(bool visible) {
                
            }

            public void Dispose() {
                loaded = false;
            }
        }
    }
}
