/*
 * Simulates an ad network in the editor. Create builds it on a GameObject that survives scene
 * loads, only when running in the editor, and reflection finds it through its Dummy network
 * attribute. Banner and rewarded requests finish after request_delay and fail with a chance set by
 * fail_percent, while interstitials load at once. OnGUI draws banners as rectangles and shows
 * interstitial and rewarded ads as full-screen buttons that fire the listener callbacks on click.
 */
using UnityEngine;
using OBTAVEL.ADS.Core.Mediation;

namespace OBTAVEL.ADS.Core {
    [AdsProviderNet("Dummy")]
    [AddComponentMenu("")]
    public class DummyProvider : MonoBehaviour, IAdProvider, IAdAgentFactory {
        public float request_delay;
        [Range(0.1f, 1)]
        public float fail_percent;

        public bool banner_visible;
        public bool banner_ready;

        public bool native_visible;

        [Header("Interstitial")]
        public bool interstitial_ready;
        public bool interstitial_visible;

        [Header("Rewarded")]
        public bool rewarded_ready;
        public bool rewarded_visible;

        private IBannerListener bannerListener;
        private IInterstitialListener interstitialListener;
        private IRewardedListener rewardedListener;
        private IAdProviderListener listener;
        public string label;

        [Header("Banner")]
        public AdSize banner_size = AdSize.Standard_banner_320x50;
        public AdPosition banner_position = AdPosition.BottomCenter;

        [Header("Native Banner")]
        public AdSize native_size = AdSize.Native_banner_minimal_320x80;
        public AdPosition native_position = AdPosition.BottomCenter;

        /// <summary>
        /// Interstitial: one full-screen button counts as both a click and a close. Rewarded: the
        /// top half closes without a reward, and the bottom half fires click, completed and closed
        /// in that order.
        /// </summary>
        public void OnGUI() {
            if (Application.isEditor) {
                if (banner_visible && banner_ready) {
                    AdUtils.DrawBannerRectGUI(banner_size, banner_position, 0, default, label + " BANNER_AD ");
                }
                if (native_visible) {
                    AdUtils.DrawBannerRectGUI(native_size, native_position, 0, default, label + " NATIVE_AD ");
                }
                if (interstitial_visible) {
                    if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height), label + "Close\n\ninterstitial")) {
                        interstitial_visible = false;
                        interstitial_ready = false;
                        interstitialListener.OnClick();
                        interstitialListener.OnClosed();
                    }
                }
                if (rewarded_visible) {
                    if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height * 0.5f), label + "Close\n\nrewarded")) {
                        rewarded_visible = false;
                        rewardedListener.OnClosed();
                        rewarded_ready = false;
                    }
                    if (GUI.Button(new Rect(0, Screen.height * 0.5f, Screen.width, Screen.height * 0.5f), label + "Complete\n\nrewarded")) {
                        rewarded_visible = false;
                        rewarded_ready = false;
                        rewardedListener.OnClick();
                        rewardedListener.OnCompleted();
                        rewardedListener.OnClosed();
                    }
                }
            }
        }

        /// <summary>
        /// Outside the editor it returns null, so no provider is created.
        /// </summary>
        public static IAdProvider Create() {
            if (Application.isEditor) {
                GameObject go = new GameObject("[Editor] Ads Provider");
                DontDestroyOnLoad(go);
                return go.AddComponent<DummyProvider>();
            }
            return null;
        }
        #region IAdProvider
        /// <summary>
        /// Reports successful initialization before reading the label, and appends a non-empty
        /// label to the GameObject name; the children and families flags are not used.
        /// </summary>
        void IAdProvider.Init(MediationInfo info, IAdProviderListener listener, bool children_tagged, bool for_families) {
            this.listener = listener;
            listener.OnInitialized(true, this, AdNetwork.Dummy);
            label = info.label;
            if (!string.IsNullOrEmpty(label)) {
                this.gameObject.name += " " + label;
            }
        }
        void IAdProvider.SetLocation(string location) {
            listener.Log("Dummy Update Location " + location);
        }
        void IAdProvider.SetConsent(bool consent) {
            listener.Log("Dummy Update consent " + consent);
        }

        /// <summary>
        /// The listeners must be set through these methods before RequestAd, ShowAd or OnGUI use
        /// them.
        /// </summary>
        bool IAdAgentFactory.TrySetBannerListener(IBannerListener listener) {
            this.bannerListener = listener;
            return true;
        }
        bool IAdAgentFactory.TrySetInterListener(IInterstitialListener listener) {
            this.interstitialListener = listener;
            return true;
        }
        bool IAdAgentFactory.TrySetRewardedListener(IRewardedListener listener) {
            this.rewardedListener = listener;
            return true;
        }
        /// <summary>
        /// Banner requests first copy placement from the banner listener. Banner and rewarded
        /// results arrive after request_delay. If Random.value is below fail_percent, the listener
        /// gets OnFailedToLoad("No Fill"); otherwise the ready flag is set and OnLoaded is called.
        /// With fail_percent 0.3, about 30% of requests fail. Interstitial loads are reported at
        /// once, and other types return false.
        /// </summary>
        bool IAdProvider.RequestAd(AdType type, bool position_changed, bool size_changed) {
            switch (type) {
                case AdType.Banner:
                    banner_position = bannerListener.GetPosition();
                    banner_size = bannerListener.GetSize();
                    banner_ready = false;
                    System.Action act = () => { banner_ready = true; };
                    if (Random.value < fail_percent) {
                        act = () => { bannerListener.OnFailedToLoad("No Fill"); };
                    } else {
                        // Combined delegates run in order, so the ready flag is set before
                        // OnLoaded runs.
                        act += bannerListener.OnLoaded;
                    }
                    DelayedCallHandler.Invoke(this, act, request_delay, true, true);
                    break;
                case AdType.Interstitial:
                    interstitial_ready = false;
                    interstitial_ready = true;
                    interstitialListener.OnLoaded();
                    break;
                case AdType.Rewarded:
                    rewarded_ready = false;
                    System.Action act2 = () => { rewarded_ready = true; };
                    if (Random.value < fail_percent) {
                        act2 = () => { rewardedListener.OnFailedToLoad("No Fill"); };
                    } else {
                        act2 += rewardedListener.OnLoaded;
                    }
                    DelayedCallHandler.Invoke(this, act2, request_delay, true, true);
                    break;
                default: return false;
            }
            return true;
        }
        void IAdProvider.DisposeAd(AdType type) {
            switch (type) {
                case AdType.Banner: banner_visible = false; break;
                case AdType.Native: native_visible = false; break;
                default:return;
            }
        }
        /// <summary>
        /// Types not listed, such as Native, always count as ready.
        /// </summary>
        bool IAdProvider.IsAdReady(AdType type) {
            switch (type) {
                case AdType.Banner: return banner_ready;
                case AdType.Interstitial: return interstitial_ready;
                case AdType.Rewarded: return rewarded_ready;
                default: return true;
            }
        }
        /// <summary>
        /// Interstitial and rewarded ads report OnShown at once; banner and native ads only become
        /// visible to OnGUI.
        /// </summary>
        void IAdProvider.ShowAd(AdType type) {
            Debug.Log(SoundMusicController.Color("ShowAd!!!!!!!!!!!!!") + "  AdType =" + SoundMusicController.Color(type.ToString()));
            switch (type) {
                case AdType.Banner:
                    banner_visible = true;
                    break;
                case AdType.Interstitial:
                    Debug.Log(SoundMusicController.Color("弹出插屏!!!!!!!!!!!!!"));
                    interstitial_visible = true;
                    interstitialListener.OnShown();
                    break;
                case AdType.Rewarded:
                    rewarded_visible = true;
                    rewardedListener.OnShown();
                    break;
                case AdType.Native:
                    native_visible = true;
                    break;
                default:return;
            }
        }
        /// <summary>
        /// Only banner and native ads can be hidden; DisposeAd acts the same way.
        /// </summary>
        void IAdProvider.HideAd(AdType type) {
            switch (type) {
                case AdType.Banner: banner_visible = false; break;
                case AdType.Native: native_visible = false; break;
                default: return;
            }
        }

        string IAdProvider.GetMediationName(AdType type) {
            return null;
        }
        #endregion
    }
}
