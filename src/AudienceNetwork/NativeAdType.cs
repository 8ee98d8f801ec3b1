/*
 * Two kinds of Audience Network native ad: standard and banner.
 */
namespace AudienceNetwork
{
	internal enum NativeAdType
	{
		NativeAd,
		NativeBannerAd
	}
}
