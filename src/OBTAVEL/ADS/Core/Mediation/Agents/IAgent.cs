/*
 * Agent contracts for each ad type: load, show, readiness, mediation name, dispose and consent are
 * shared, banners add HideAd, interstitials add shown and closed notices, and rewarded agents add
 * completion.
 */
using OBTAVEL.ADS.Core.Mediation;

namespace OBTAVEL.ADS.Core.Mediation.Agents
{
    public interface IAdAgent
    {
        /// <summary>
        /// The error defaults to empty, so a readiness change may carry no message.
        /// </summary>
        void AdReadyChanged(bool ready, string error = "");
        void AdClicked();

        void LoadAd(bool position_changed, bool size_changed);
        void ShowAd();

        bool IsAdReady();
        string GetMediationName();

        void DisposeAd();
        void SetConsent(bool consent);
    }

    public interface IBannerAgent : IAdAgent
    {
        void HideAd();
    }

    public interface IInterstitialAgent : IAdAgent
    {
        void AdClosed();
        void AdShown();
    }

    public interface IRewardedAgent : IInterstitialAgent
    {
        void AdCompleted();
    }
}
