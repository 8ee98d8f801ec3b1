/*
 * The AdMob providers' common part: the ad units come from the JSON settings or the network's demo
 * units, and an agent gets its unit and the content flags before its first request. A provider
 * serves only the types it overrides; the others have no agent.
 */
using System;
using UnityEngine;
using OBTAVEL.ADS.Core.Mediation.Agents;

namespace OBTAVEL.ADS.Core.Mediation.Common
{
	public abstract partial class GoogleBaseProvider : AdProviderBase
	{
		public partial class GoogleAdsParams
		{
			/// <summary>
			/// app_id: the network's app id, which the app's manifest carries; it is not kept here.
			/// </summary>
			public GoogleAdsParams(string app_id, string banner_AdUnit, string inter_AdUnit, string reward_AdUnit)
			{
				this.banner_AdUnit = banner_AdUnit;
				this.inter_AdUnit = inter_AdUnit;
				this.reward_AdUnit = reward_AdUnit;
			}
		}

		protected GoogleAdsParams settings;

		protected abstract GoogleAdsParams GetDemoParams();

		protected override void ProcessParams(string json_settings)
		{
			settings = json_settings.Equals(demo_id) ? GetDemoParams() : JsonUtility.FromJson<GoogleAdsParams>(json_settings);
		}

		/// <summary>
		/// False when there is no agent or no unit for it.
		/// </summary>
		protected bool TrySetAdParams(GoogleAdAgent agent, string adUnit)
		{
			if (agent == null || String.IsNullOrEmpty(adUnit))
			{
				return false;
			}
			agent.ad_unit = adUnit;
			agent.ad_content_settings = ad_content_settings;
			return true;
		}

		protected override IBannerAgent GetBannerAgent() { return null; }

		protected override IInterstitialAgent GetInterstitialAgent() { return null; }

		protected override IRewardedAgent GetReweardedAgent() { return null; }

		public override bool TrySetBannerListener(IBannerListener listener) { return false; }

		public override bool TrySetInterListener(IInterstitialListener listener) { return false; }

		public override bool TrySetRewardedListener(IRewardedListener listener) { return false; }
	}
}
