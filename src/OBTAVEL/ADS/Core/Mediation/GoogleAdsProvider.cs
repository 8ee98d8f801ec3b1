/*
 * Provides AdMob banner and interstitial ads by wrapping the GoogleMobileAds BannerView and
 * InterstitialAd in agents that turn SDK events into the agent base's ready, clicked, shown and
 * closed reports. The provider lets the base parse its settings, then reports initialization
 * success if either the banner or the interstitial ad unit is non-empty. Setting a listener
 * creates the matching agent and hands it its ad unit through TrySetAdParams. Each agent load
 * disposes its previous SDK object, builds a new one, wires its events and sends a request built
 * from the content settings and consent.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

namespace OBTAVEL.ADS.Core.Mediation
{
	using Common;
	using Agents;

	[AdsProviderNet(network)]
	public class GoogleAdsProvider : GoogleBaseProvider
	{

		const string network = "AdMob";

		/// <summary>
		/// A banner counts as ready only while a BannerView exists and its load callback has set
		/// ad_ready.
		/// </summary>
		protected class BannerAgent : GoogleAdAgent, IBannerAgent
		{
			BannerView banner;

			public BannerAgent(IBannerListener listener) : base( listener) { }



			public override bool IsAdReady() { return banner != null && ad_ready; }

			/// <summary>
			/// A new banner is built only when the size changed, or when it is neither ready nor
			/// loading. For example, a ready banner with size_changed false is not rebuilt; its
			/// readiness is simply reported again as true.
			/// </summary>
			public override void	LoadAd(bool position_changed ,bool size_changed)
			{
				if (size_changed || (!IsAdReady() && !ad_loading) )
				{
					// DisposeAd runs before base.LoadAd, so its reset of ad_loading and ad_ready
					// happens first.
					DisposeAd();
					base.LoadAd(position_changed, size_changed);
					banner = new BannerView(ad_unit, GetAdSize(), GetAdPosition());

					banner.OnAdFailedToLoad += Banner_OnAdFailedToLoad;
					banner.OnAdLeavingApplication += Banner_OnAdLeavingApplication;
					banner.OnAdLoaded += Banner_OnAdLoaded;
					banner.LoadAd(GoogleAdsRequest.Build(ad_content_settings, consent));
					// A freshly requested banner is hidden, so it stays invisible until ShowAd is
					// called.
					HideAd();
					return;
				}
				if(IsAdReady()) AdReadyChanged(true,string.Empty);
			}

			public void OnOrientationChanged()
			{
				// Only smart banners are dropped on rotation, and only if one is loading or ready.
				// The listener then gets a not-ready report carrying the reason.
				if(listener.GetSize().Equals(AdSize.Smart_banner) && (ad_loading || IsAdReady()) )	
				{
					DisposeAd();
					AdReadyChanged(false, "Orientation changed");
				}
			}
			
			public override void ShowAd() { if (banner != null) banner.Show(); }

			public void	HideAd() { if (banner != null) banner.Hide(); }

			public override	void DisposeAd()
			{
				if (banner != null)
				{
					// The flags are cleared before Destroy, so the agent reads as not ready even
					// if Destroy throws. Because ad_ready is false, IsAdReady also returns false
					// while the banner reference is still set.
					ad_loading = ad_ready = false;
					try
					{
						banner.Destroy();
					}
					catch (Exception e)
					{
						Debug.LogError("banner.Destroy() exception caught: " + e.Message);
					}
				}
			}


			public override string GetMediationName()
			{
				return banner == null? string.Empty: banner.MediationAdapterClassName();
			}

			//handle events callbacks --------------------------------------------------------------------------------

			void Banner_OnAdLoaded(object sender, EventArgs e) { AdReadyChanged(true, string.Empty); }

			/// <summary>
			/// The SDK's leaving-application event is reported as a click.
			/// </summary>
			void Banner_OnAdLeavingApplication(object sender, EventArgs e) { AdClicked(); }

			void Banner_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e) { AdReadyChanged(false, e.Message); }


		}
		
		protected class InterstitialAgent : GoogleAdAgent , IInterstitialAgent
		{
			InterstitialAd interstitial;

			public InterstitialAgent(IInterstitialListener listener) : base(listener) { }
			
			/// <summary>
			/// ad_ready is cleared before the listener hears of the close, so a closed interstitial
			/// never reads as ready.
			/// </summary>
			public void AdClosed()
			{
				ad_ready = false;
				((IInterstitialListener)listener).OnClosed();
			}

			public void AdShown() { ((IInterstitialListener)listener).OnShown(); }

			/// <summary>
			/// Readiness comes from the SDK's IsLoaded, not from the ad_ready flag.
			/// </summary>
			public override bool IsAdReady() { return interstitial != null && interstitial.IsLoaded(); }

			public override void LoadAd(bool position_changed, bool size_changed)
			{
				// A load is skipped while another one is still in progress.
				if (!ad_loading)
				{
					DisposeAd();
					base.LoadAd(position_changed, size_changed);

					interstitial = new InterstitialAd(ad_unit);
					interstitial.OnAdClosed += OnAdClosed;
					interstitial.OnAdFailedToLoad += OnAdFailedToLoad;
					interstitial.OnAdLeavingApplication += OnAdLeavingApplication;
					interstitial.OnAdLoaded += OnAdLoaded;
					interstitial.OnAdOpening += OnAdOpening;
					interstitial.LoadAd(GoogleAdsRequest.Build(ad_content_settings, consent));
				}
				else
				{
					Debug.LogError("Can't load rewardedAd: " + ((!ad_loading) ? "rewarded is Null" : " another load is in  progress"));
				}
			}

			public override void ShowAd() { if (interstitial != null) interstitial.Show(); }

			public override void DisposeAd()
			{
				if (interstitial != null)
				{
					ad_loading = ad_ready = false;
					try
					{
						interstitial.Destroy();
					}
					catch (Exception e)
					{
						Debug.LogError("interstitial.Destroy() exception caught: " + e.Message);
					}
				}
			}

			public override string GetMediationName()
			{
				return interstitial == null? string.Empty: interstitial.MediationAdapterClassName();
			}

			//handle events callbacks --------------------------------------------------------------------------------

			void OnAdOpening(object sender, EventArgs e) { AdShown();  }
			
			void OnAdLoaded( object sender, EventArgs e) { AdReadyChanged(true, string.Empty); }

			void OnAdLeavingApplication(object sender, EventArgs e) { AdClicked(); }

			void OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e) { AdReadyChanged(false, e.Message); }
			
			void OnAdClosed(object sender, EventArgs e) { AdClosed(); }
		}
		

		BannerAgent banner;
		InterstitialAgent interstitial;

		private GoogleAdsProvider() { }



		/// <summary>
		/// Returns one ad unit on the iPhone player and another on every other platform.
		/// </summary>
		protected string demo_banner_ad_unit
		{
			get
			{
				if (Application.platform == RuntimePlatform.IPhonePlayer)
					return "ca-app-pub-3940256099942544/2934735716";
				return "ca-app-pub-3940256099942544/6300978111";
			}
		}

		protected string demo_interstitial_ad_unit { get {
			if (Application.platform == RuntimePlatform.IPhonePlayer)
				return "ca-app-pub-3940256099942544/4411468910";
			return "ca-app-pub-3940256099942544/1033173712";
		} }

		/// <summary>
		/// The constructor is private, so instances come only from here, and each call returns a
		/// new provider.
		/// </summary>
		public static GoogleAdsProvider Create() { return new GoogleAdsProvider(); }

		protected override GoogleAdsParams GetDemoParams()
		{
			return new GoogleAdsParams(String.Empty, demo_banner_ad_unit, demo_interstitial_ad_unit, String.Empty);
		}

		protected override void ProcessParams(String json_settings)
		{
			base.ProcessParams(json_settings);
			
			// One non-empty ad unit is enough to succeed. For example, a banner unit with an empty
			// interstitial unit still reports true.
			if (settings != null && (!String.IsNullOrEmpty(settings.banner_AdUnit) || !String.IsNullOrEmpty(settings.inter_AdUnit)))
			{
				OnInitialized(true, string.Empty);
			}
			else OnInitialized(false, "init failure, not all params received");
		}

		protected override String GetNetwork() { return network;}
		
		private bool TrySetBannerAdParams() { return TrySetAdParams(banner, settings.banner_AdUnit); }

		private bool TrySetInterstitialAdParams() { return TrySetAdParams(interstitial, settings.inter_AdUnit); }

		
		protected override IBannerAgent GetBannerAgent() { return banner; }

		protected override IInterstitialAgent GetInterstitialAgent() { return interstitial; }
		
		/// <summary>
		/// The agent is created even if setting its params fails; only a successful call subscribes
		/// it to orientation changes.
		/// </summary>
		public override bool TrySetBannerListener(IBannerListener listener)
		{
			banner = new BannerAgent(listener);
			if (TrySetBannerAdParams())
			{
				OnOrientationChanged += banner.OnOrientationChanged;
				return true;
			}
			LogMessage("failed setting banner listener", true);
			return false;
		}

		public override bool TrySetInterListener(IInterstitialListener listener)
		{
			interstitial = new InterstitialAgent(listener);
			if (TrySetInterstitialAdParams()) return true;
			LogMessage("failed setting interstitial listener", true);
			return false;
		}

		private event Action OnOrientationChanged;
	}

}
