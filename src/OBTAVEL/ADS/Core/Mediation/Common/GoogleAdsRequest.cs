/*
 * Builds the AdMob request from the content flags and the consent: child-directed treatment, the
 * designed-for-families and content-rating extras, and non-personalised ads without consent.
 */
using GoogleMobileAds.Api;

namespace OBTAVEL.ADS.Core.Mediation.Common
{
	public static class GoogleAdsRequest
	{
		public static AdRequest Build(AdContentSettings settings, bool consent)
		{
			var builder = new AdRequest.Builder();
			if (settings != null)
			{
				builder.TagForChildDirectedTreatment(settings.tagged_for_children);
				if (settings.is_designed_for_families)
				{
					builder.AddExtra("is_designed_for_families", "true");
				}
				if (settings.content_rating != ContentRating.None)
				{
					builder.AddExtra("max_ad_content_rating", settings.content_rating.ToString());
				}
			}
			if (!consent)
			{
				builder.AddExtra("npa", "1");
			}
			return builder.Build();
		}
	}
}
