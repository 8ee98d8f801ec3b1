/*
 * Attaches banner, interstitial or rewarded listeners; each call reports success as a bool.
 */
namespace OBTAVEL.ADS.Core
{
    public interface IAdAgentFactory
    {
        bool TrySetBannerListener(IBannerListener listener);
        bool TrySetInterListener(IInterstitialListener listener);
        bool TrySetRewardedListener(IRewardedListener listener);
    }
}
