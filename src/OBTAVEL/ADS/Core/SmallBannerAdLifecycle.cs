/*
 * The small banner's lifecycle: a standard 320x50 banner at the bottom centre, hidden until asked
 * for. BannerManager creates one by name to learn the default position and size; a move or resize
 * reaches the banner manager through AdsInterop.
 */
namespace OBTAVEL.ADS.Core
{
    public class SmallBannerAdLifecycle : BannerAdLifecycle
    {
        public SmallBannerAdLifecycle() : base(AdType.Banner, AdSize.Standard_banner_320x50)
        {
        }

        protected override void OnRefresh(AdPosition pos, AdSize size)
        {
            AdsInterop.RefreshBanner(pos, size);
        }
    }
}
