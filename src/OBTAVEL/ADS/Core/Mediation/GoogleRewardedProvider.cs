/*
 * Provides AdMob rewarded video through the SDK's shared RewardBasedVideoAd instance. The agent
 * attaches handlers to that instance once, in its constructor. Events are then forwarded to the
 * listener: load results as readiness, leaving as a click, opening and closing through the
 * listener as an IInterstitialListener, and a reward as OnCompleted. The provider hands out one
 * instance only, and reports initialization success only when a reward ad unit is present.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace OBTAVEL.ADS.Core.Mediation
{
	using Common;
	using Agents;

	[AdsProviderNet(network)]
	public class GoogleRewardedProvider : GoogleBaseProvider
	{

		protected class RewardedAgent : GoogleAdAgent, IInterstitialAgent, IRewardedAgent
		{
			
			#region RewardAgent

			private RewardBasedVideoAd rewarded;

			public RewardedAgent(IRewardedListener listener) : base(listener)
			{

				// RewardBasedVideoAd.Instance is the SDK's single shared object, so the ad unit is
				// passed with each load instead of at construction.
				rewarded = GoogleMobileAds.Api.RewardBasedVideoAd.Instance;

				if (rewarded != null)
				{
					rewarded.OnAdClosed += OnAdClosed;
					rewarded.OnAdFailedToLoad += OnAdFailedToLoad;
					rewarded.OnAdLeavingApplication += OnAdLeavingApplication;
					rewarded.OnAdLoaded += OnAdLoaded;
					rewarded.OnAdRewarded += OnAdRewarded;
					rewarded.OnAdOpening += OnAdOpening;
				}
			}

			/// <summary>
			/// ad_ready is cleared before the close is reported.
			/// </summary>
			public void AdClosed()
			{
				ad_ready = false;
				((IInterstitialListener)listener).OnClosed();		
			}
				
			
			public void AdShown() { ((IInterstitialListener)listener).OnShown(); }
			public void AdCompleted() { ((IRewardedListener)listener).OnCompleted(); }

			/// <summary>
			/// Readiness is read from the SDK instance, not from ad_ready.
			/// </summary>
			public override bool IsAdReady() { return rewarded != null && rewarded.IsLoaded(); }

			public override void LoadAd(bool position_changed, bool size_changed)
			{
				// Nothing is requested without an instance or while a load is still in progress.
				if (rewarded != null && !ad_loading)
				{
					base.LoadAd(position_changed, size_changed);
					rewarded.LoadAd(GoogleAdsRequest.Build(ad_content_settings, consent), ad_unit);
				}
				else
				{
					Debug.LogError("Can't load rewardedAd: " + ((!ad_loading) ? "rewarded is Null" : " another load is in  progress"));
				}
			}

			public override void ShowAd()
			{
				if (rewarded != null)
				{
					rewarded.Show();
				}
			}

			public override void DisposeAd()
			{
			} 
			
		

			public override string GetMediationName()
			{
				return rewarded == null? string.Empty: rewarded.MediationAdapterClassName();
			}

			
			//handle events callbacks --------------------------------------------------------------------------------

			void OnAdOpening(object sender, EventArgs e) { AdShown(); }
			
			/// <summary>
			/// The reward payload is not read; any reward is reported as completion.
			/// </summary>
			void OnAdRewarded( object sender, Reward e ) {AdCompleted(); }
			
			void OnAdLoaded(object sender, EventArgs e) { AdReadyChanged(true, string.Empty); }

			void OnAdLeavingApplication(object sender, EventArgs e) { AdClicked(); }

			void OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e) { AdReadyChanged(false, e.Message); }
			
			void OnAdClosed(object sender, EventArgs e) { AdClosed(); }
			
			#endregion

		}
	
		/// <summary>
		/// Only the first call returns a provider; every later call returns null.
		/// </summary>
		public static GoogleRewardedProvider Create()
		{
			if (instance == null) return instance = new GoogleRewardedProvider();
			return null;
		}

		public const string network = "AdMobRewarded";

		private static GoogleRewardedProvider instance;
		
		RewardedAgent rewarded;
		
		private GoogleRewardedProvider() { }

		protected string demo_rewarded_ad_unit { get {
			if (Application.platform == RuntimePlatform.IPhonePlayer)
				return "ca-app-pub-3940256099942544/1712485313";
			return "ca-app-pub-3940256099942544/5224354917";
		} }


		
		protected override void ProcessParams(String json_settings)
		{
			
			base.ProcessParams(json_settings);
			
			// Only the reward ad unit decides success; the banner and interstitial units are
			// ignored here.
			if (settings != null && !String.IsNullOrEmpty(settings.reward_AdUnit))
			{
				OnInitialized(true, string.Empty);
			}
			else OnInitialized(false, "init failure, not all params received");
		}


		protected override GoogleAdsParams GetDemoParams()
		{
			// Demo params fill only the fourth argument, the rewarded ad unit.
			return new GoogleAdsParams(String.Empty, String.Empty, String.Empty, demo_rewarded_ad_unit);
		}

		protected override String GetNetwork() { return network;}
		
		private bool TrySetRewardedAdParams() { return TrySetAdParams(rewarded, settings.reward_AdUnit); }

		protected override IRewardedAgent GetReweardedAgent() { return rewarded; }
		
		/// <summary>
		/// The agent is kept even when setting its params fails, and the failure is logged.
		/// </summary>
		public override bool TrySetRewardedListener(IRewardedListener listener)
		{
			rewarded = new RewardedAgent(listener);
			if (TrySetRewardedAdParams()) return true;
			LogMessage("failed setting rewarded listener", true);
			return false;
		}
	}
}
