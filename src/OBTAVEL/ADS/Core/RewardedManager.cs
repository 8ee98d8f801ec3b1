/*
 * The rewarded-video queue: like the interstitial one, and it tells AdsInterop when a video was
 * watched to the end and when it closed.
 */
namespace OBTAVEL.ADS.Core
{
    internal sealed class RewardedManager : AdManagerBase
    {
        public RewardedManager(int[] settings, ProviderStatus[] available_providers, RewardedManager source = null) : base(AdType.Rewarded, settings, available_providers, source)
        {
        }

        protected override float GetMinimumRequestInterval()
        {
            return AdsManager.minumum_request_interval;
        }

        protected override void OnCompleted(StatusListener handler)
        {
            base.OnCompleted(handler);
            AdsInterop.RewardedCompleted();
        }

        protected override void OnClosed(StatusListener handler)
        {
            base.OnClosed(handler);
            AdsInterop.RewardedClosed();
        }
    }
}
