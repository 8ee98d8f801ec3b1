/*
 * An AdMob agent: its ad unit and content flags, set by the provider, and the banner's size and
 * position in the SDK's terms.
 */
using OBTAVEL.ADS.Core.Mediation.Agents;

namespace OBTAVEL.ADS.Core.Mediation.Common
{
	public abstract class GoogleAdAgent : AdAgent
	{
		public string ad_unit;
		public AdContentSettings ad_content_settings;

		public GoogleAdAgent(IBannerListener listener) : base(listener)
		{
		}

		/// <summary>
		/// The smart banner, or the listener's size in density-independent pixels.
		/// </summary>
		protected GoogleMobileAds.Api.AdSize GetAdSize()
		{
			AdSize size = listener.GetSize();
			if (size == null || size.Equals(AdSize.Smart_banner))
			{
				return GoogleMobileAds.Api.AdSize.SmartBanner;
			}
			return new GoogleMobileAds.Api.AdSize(size.w, size.h);
		}

		/// <summary>
		/// The middle row is the centre; anything else not at the top is the bottom centre.
		/// </summary>
		protected GoogleMobileAds.Api.AdPosition GetAdPosition()
		{
			switch (listener.GetPosition())
			{
				case AdPosition.TopLeft: return GoogleMobileAds.Api.AdPosition.TopLeft;
				case AdPosition.TopCenter: return GoogleMobileAds.Api.AdPosition.Top;
				case AdPosition.TopRight: return GoogleMobileAds.Api.AdPosition.TopRight;
				case AdPosition.MiddleLeft:
				case AdPosition.MiddleCenter:
				case AdPosition.MiddleRight: return GoogleMobileAds.Api.AdPosition.Center;
				case AdPosition.BottomLeft: return GoogleMobileAds.Api.AdPosition.BottomLeft;
				case AdPosition.BottomRight: return GoogleMobileAds.Api.AdPosition.BottomRight;
				default: return GoogleMobileAds.Api.AdPosition.Bottom;
			}
		}
	}
}
