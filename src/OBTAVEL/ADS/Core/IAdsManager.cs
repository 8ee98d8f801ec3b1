/*
 * The ads manager as the game sees it through AdsInterop.manager: start it, pass the consent, and
 * show, hide or query an ad of a type.
 */
namespace OBTAVEL.ADS.Core
{
    public interface IAdsManager
    {
        void InitAds(bool ads_enabled);
        void SetConsent(bool consent);

        bool ShowAd(AdType type);
        bool HideAd(AdType type);
        bool IsAdLoaded(AdType type);

        void GetLastInfo(AdType type, out string label, out string mediation);
        IAdStatus[] GetStatus(AdType type);
    }
}
