/*
 * Interstitial queue built on AdManagerBase that uses the shared minimum request interval and,
 * after the base handling, forwards shown and closed events to AdsInterop.
 */
namespace OBTAVEL.ADS.Core {
    internal sealed class InterstitialManager : AdManagerBase {

        public InterstitialManager(int[] settings, ProviderStatus[] available_providers, InterstitialManager source = null) : base(AdType.Interstitial, settings, available_providers, source) {
        }

        protected override float GetMinimumRequestInterval() {
            return AdsManager.minumum_request_interval;
        }

        protected override void OnShown(StatusListener handler) {
            base.OnShown(handler);
            AdsInterop.InterstitialShown();
        }
        protected override void OnClosed(StatusListener handler) {
            base.OnClosed(handler);
            AdsInterop.InterstitialClosed();
        }
    }
}
