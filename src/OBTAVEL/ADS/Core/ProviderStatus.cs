/*
 * One provider of the mediation settings as the ads manager holds it: its info, the network's
 * provider object (none when no provider serves the network here) and its start-up state. It is
 * the provider's listener: the init result is taken on the main thread, where the managers get
 * their listeners for it.
 */
using System;
using OBTAVEL.ADS.Core.Mediation;

namespace OBTAVEL.ADS.Core
{
    public sealed class ProviderStatus : IAdProviderListener
    {
        public readonly MediationInfo info;
        /// <summary>
        /// None before Init, Loading while it starts, Idle once started, FiledToLoad when it could
        /// not start, NotEnabled when no provider serves the network.
        /// </summary>
        public AdStatus state;
        private readonly IAdProvider provider;
        private IAdAgentFactory factory;
        private Action<ProviderStatus> initialized;

        public ProviderStatus(MediationInfo info, IAdProvider provider)
        {
            this.info = info;
            this.provider = provider;
            state = provider == null ? AdStatus.NotEnabled : AdStatus.None;
        }

        public bool IsInitialized()
        {
            return factory != null;
        }

        public void Init(bool children_tagged, bool for_families, Action<ProviderStatus> initialized)
        {
            if (state != AdStatus.None)
            {
                return;
            }
            this.initialized = initialized;
            state = AdStatus.Loading;
            provider.Init(info, this, children_tagged, for_families);
        }

        public string GetName()
        {
            return info.identifier;
        }

        public bool TrySetListener(AdType type, IRewardedListener listener)
        {
            switch (type)
            {
                case AdType.Banner:
                    return factory.TrySetBannerListener(listener);
                case AdType.Interstitial:
                    return factory.TrySetInterListener(listener);
                case AdType.Rewarded:
                    return factory.TrySetRewardedListener(listener);
                default:
                    return false;
            }
        }

        public bool RequestAd(AdType type, bool position_changed = true, bool size_changed = true)
        {
            return provider.RequestAd(type, position_changed, size_changed);
        }

        public bool IsAdReady(AdType type)
        {
            return provider.IsAdReady(type);
        }

        public void ShowAd(AdType type)
        {
            provider.ShowAd(type);
        }

        public void HideAd(AdType type)
        {
            provider.HideAd(type);
        }

        public void DisposeAd(AdType type)
        {
            provider.DisposeAd(type);
        }

        public string GetMediationName(AdType type)
        {
            return provider.GetMediationName(type);
        }

        public void SetConsent(bool consent)
        {
            if (IsInitialized())
            {
                provider.SetConsent(consent);
            }
        }

        // May be called from another thread.
        void IAdProviderListener.OnInitialized(bool success, IAdAgentFactory factory, string message)
        {
            NextFrameCall.Add(() =>
            {
                if (success && factory != null)
                {
                    this.factory = factory;
                    state = AdStatus.Idle;
                    AdsManager.Log(GetName() + " started (" + message + ")");
                    initialized(this);
                }
                else
                {
                    state = AdStatus.FiledToLoad;
                    AdsManager.LogWarning(GetName() + " failed to start (" + message + ")");
                }
            });
        }

        void IAdProviderListener.Log(string message)
        {
            AdsManager.Log(GetName() + ": " + message);
        }

        void IAdProviderListener.LogError(string message)
        {
            AdsManager.LogError(GetName() + ": " + message);
        }
    }
}
