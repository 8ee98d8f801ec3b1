/*
 * Rewarded listeners get every interstitial callback plus OnCompleted.
 */
namespace OBTAVEL.ADS.Core
{
    public interface IRewardedListener : IInterstitialListener
    {
        void OnCompleted();
    }
}
