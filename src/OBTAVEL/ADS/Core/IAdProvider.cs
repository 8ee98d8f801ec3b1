/*
 * One ad network behind a common API: Init with settings and a listener, then request, check,
 * show, hide and dispose per AdType.
 */
using OBTAVEL.ADS.Core.Mediation;

namespace OBTAVEL.ADS.Core
{
    public interface IAdProvider
    {
        void Init(MediationInfo info, IAdProviderListener listener, bool children_tagged, bool for_families);

        void SetLocation(string location);

        void SetConsent(bool consent);

        /// <summary>
        /// Both flags default to true, so a plain call treats position and size as changed.
        /// </summary>
        bool RequestAd(AdType type, bool position_changed = true, bool size_changed = true);

        void DisposeAd(AdType type);

        bool IsAdReady(AdType type);

        void ShowAd(AdType type);

        void HideAd(AdType type);

        string GetMediationName(AdType type);
    }
}
