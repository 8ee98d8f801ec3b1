/*
 * Banner listeners report load, failure and click and supply position and size; interstitial
 * listeners add shown and closed.
 */
namespace OBTAVEL.ADS.Core
{
    public interface IBannerListener
    {
        void OnLoaded();
        void OnFailedToLoad(string error);
        void OnClick();

        AdPosition GetPosition();

        AdSize GetSize();
    }

    public interface IInterstitialListener : IBannerListener
    {
        void OnShown();
        void OnClosed();
    }
}
