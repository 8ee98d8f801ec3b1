using System;

namespace OBTAVEL.ADS.Core.Mediation.Agents {
    public abstract class AdAgent : IAdAgent {
        /// <summary> Show internal ad instance </summary>
        public abstract void ShowAd();
        /// <summary> Check if internal ad instance is ready </summary>
        public abstract bool IsAdReady();
        /// <summary> Free system resources </summary>
        public abstract void DisposeAd();
        /// <summary> Set information for Ad content filtering</summary>
        protected bool consent = true;

        protected bool previous_ad_state;
        protected bool ad_ready;
        protected bool ad_loading;
        protected IBannerListener listener;

        public AdAgent(IBannerListener listener) {
            if (listener == null) {
                throw new ArgumentNullException("listener", "You are not allowed to create AdAgent without listener");
            }
            this.listener = listener;
        }

        public virtual void SetConsent(bool consent) {
            this.consent = consent;
        }

        public virtual void AdReadyChanged(bool ready, string error = "") {
            previous_ad_state = ad_ready;
            ad_ready = ready;
            ad_loading = false;
            OnAdReadyChanged(ad_ready, error);
        }
        /// <summary> Custom reaction on ad events going there</summary>
        public virtual void OnAdReadyChanged(bool ready, string error = "") {
            if (ready) { listener.OnLoaded(); } else { listener.OnFailedToLoad(error); }
        }
        public virtual void AdClicked() {
            listener.OnClick();
        }
        /// <summary>
        /// Ad is about to replace current<br/>
        ///  Caution, when call Providers CreateAd should be the last invoked <br/>
        /// </summary>
        public virtual void LoadAd(bool position_changed, bool size_changed) {
            ad_loading = true;
        }
        /// <summary> Returns human readable mediation network name if is publicly reachable </summary> 
        public virtual string GetMediationName() {
            return string.Empty;
        }
    }



    public abstract class BannerBaseAgent : AdAgent, IBannerAgent {
        /// <summary> Removed the Ad from screen</summary>
        public abstract void HideAd();
        public BannerBaseAgent(IBannerListener listener) : base(listener) {
        }
    }

    public abstract class InterstitialBaseAgent : AdAgent, IInterstitialAgent {
        public InterstitialBaseAgent(IInterstitialListener listener) : base(listener) {
        }

        public virtual void AdClosed() {
            ad_ready = IsAdReady();
            ((IInterstitialListener)listener).OnClosed();
        }

        public virtual void AdShown() {
            ((IInterstitialListener)listener).OnShown();
        }
    }

    public abstract class RewardedBaseAgent : InterstitialBaseAgent, IRewardedAgent {
        public RewardedBaseAgent(IRewardedListener listener) : base(listener) {
        }

        public void AdCompleted() {
            ((IRewardedListener)listener).OnCompleted();
        }
    }
}
