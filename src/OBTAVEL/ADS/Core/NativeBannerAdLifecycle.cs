/*
 * The native banner's lifecycle: a minimal 320x80 native banner at the bottom centre, hidden until
 * asked for. The ads manager has no manager for native ads, so it answers that none is shown.
 */
namespace OBTAVEL.ADS.Core
{
    public class NativeBannerAdLifecycle : BannerAdLifecycle
    {
        public NativeBannerAdLifecycle() : base(AdType.Native, AdSize.Native_banner_minimal_320x80)
        {
        }
    }
}
