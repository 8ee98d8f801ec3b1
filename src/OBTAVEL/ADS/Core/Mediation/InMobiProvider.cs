using System;
using UnityEngine;
using InMobiAds.Api;
using AdPosition = OBTAVEL.ADS.AdPosition;
using AdSize = OBTAVEL.ADS.AdSize;


namespace OBTAVEL.ADS.Core.Mediation
{
	using Common;
	using Agents;

	
	
	[AdsProviderNet(network)]
	public sealed class InMobiProvider : AdProviderBase
	{
		#region InnerParams


		[Serializable]
		public class InMobiParams
		{

			public string AccountID;

			public string banner_PlacementID = String.Empty;
			public string inter_PlacementID = String.Empty;
			public string reward_PlacementID = String.Empty;
			
			public InMobiParams() {}

			public InMobiParams(string AccountID, String banner_PlacementID, String inter_PlacementID, String reward_PlacementID)
			{
				this.AccountID = AccountID;
				this.banner_PlacementID = banner_PlacementID;
				this.inter_PlacementID = inter_PlacementID;
				this.reward_PlacementID = reward_PlacementID;
			}
			
			
			public bool IsValid()
			{
				return !string.IsNullOrEmpty(AccountID) &&
				       (!String.IsNullOrEmpty(banner_PlacementID) ||
				        !String.IsNullOrEmpty(inter_PlacementID) ||
				        !String.IsNullOrEmpty(reward_PlacementID));
			}

			public string GetNotEmptyParams()
			{
				string output = "[";
				if (!String.IsNullOrEmpty(AccountID)) output += " AccountID ";
				if(!String.IsNullOrEmpty(banner_PlacementID)) output += " banner_PlacementID ";
				if(!String.IsNullOrEmpty(inter_PlacementID)) output += " inter_PlacementID ";
				if(!String.IsNullOrEmpty(reward_PlacementID)) output += " reward_PlacementID ";
				
				return output + "]";
			}
		}

		#endregion InnerParams

		#region GeneratedAgents

		
		private abstract class InMobiAgent : AdAgent
		{
			protected String placementId;

			public InMobiAgent(string placement, IBannerListener listener) : base(listener)
			{
				if (String.IsNullOrEmpty(placement)) 
					throw new ArgumentNullException("placementId","agent should have not empty placement");
				
				placementId = placement.Trim(' ');
			}
			
			public virtual void HandleOnAdLoadSucceeded(object sender, EventArgs args) { AdReadyChanged(true, string.Empty); }
			
			public virtual void HandleAdLoadFailed(object sender, AdLoadFailedEventArgs args) { AdReadyChanged(false, args.Error); }

			public virtual void HandleUserLeftApplication(object sender, EventArgs args) {	AdClicked();}
			
		}
		
		private sealed class BannerAgent : InMobiAgent, IBannerAgent
		{
			BannerAd bannerAd;

			public BannerAgent(string placement, IBannerListener listener):base(placement, listener){}


			
			public override void LoadAd(bool position_changed, bool size_changed)
			{
				DisposeAd();
				
				base.LoadAd(position_changed,size_changed);

				int h = 0, w = 0;

				if (ConvertAdSize(listener.GetSize(), ref w, ref h))
				{
					RequestBanner(w, h, ConvertAdPosition(listener.GetPosition()));
				}
				else
				{
					AdReadyChanged(false,"SizeError");
				}
				
			}
			
			private void RequestBanner(int width , int height, InMobiAdPosition pos)
			{
				bannerAd =  new BannerAd(placementId, width, height, (int)pos);

				bannerAd.OnAdLoadSucceeded += HandleOnAdLoadSucceeded;

				bannerAd.OnAdLoadFailed += HandleAdLoadFailed;

				bannerAd.OnUserLeftApplication += HandleUserLeftApplication;
				
				bannerAd.LoadAd();
				
				HideAd();
			}
			
			public override void DisposeAd()
			{
				if (bannerAd != null)
				{
					bannerAd.DestroyAd();
					ad_ready = false;
					ad_loading = false;
				}
			}


			public override bool IsAdReady() { return ad_ready; }

			public override void ShowAd() { if (bannerAd != null) bannerAd.ShowAd(); }

			public void HideAd() { if (bannerAd != null) bannerAd.HideAd(); }
			
			private bool ConvertAdSize(AdSize size, ref int w, ref int h)
			{
				if (size != null)
				{
					w = size.w;
					h = size.h;
					return true;
				}

				return false;
			}

			private static InMobiAdPosition ConvertAdPosition(AdPosition pos)
			{
				var position = InMobiAdPosition.BottomCenter;

				switch (pos)
				{
					case AdPosition.TopCenter:
						position = InMobiAdPosition.TopCenter;
						break;
					case AdPosition.TopLeft:
						position = InMobiAdPosition.TopLeft;
						break;
					case AdPosition.TopRight :
						position = InMobiAdPosition.TopRight;
						break;
					case AdPosition.BottomCenter:
			        case AdPosition.BottomCenterNormal:
						position = InMobiAdPosition.BottomCenter;
						break;
					case AdPosition.BottomLeft:
			        case AdPosition.BottomLoftNormal:
						position = InMobiAdPosition.BottomLeft;
						break;
					case AdPosition.BottomRight:
			        case AdPosition.BottomRightNormal:
						position = InMobiAdPosition.BottomRight;
						break;
				}
				
				return position;
			}
		}
		
		private abstract class FullScreenAgent : InMobiAgent, IInterstitialAgent
		{
			private bool is_showing;
			
			public FullScreenAgent(string placement, IInterstitialListener listener) : base(placement, listener) { }
			
			
			public virtual void AdClosed()
			{
				if(is_showing)
				{	
                    is_showing = false;
					ad_ready = false;
					((IInterstitialListener)listener).OnClosed();
				}
            }
			
			
			public virtual void AdShown() { ((IInterstitialListener)listener).OnShown(); }

			public override void ShowAd() { is_showing = true;}

			public override void DisposeAd()
			{
			}

			//events handlers

			public virtual void	HandleAdDismissed(object sender,EventArgs args)
			{
				AdClosed();
			}
			
			public virtual void HandleAdReceived(object sender, EventArgs args)
			{
				MonoBehaviour.print("HandleAdReceived event received");
			}
			
			public virtual void HandleAdWillDisplay(object sender, EventArgs args)
			{
				AdShown();
			}
			
			public virtual void HandleAdDisplayFailed (object sender, System.EventArgs args)
			{
				MonoBehaviour.print("HandleAdDisplayFailed event received");
				AdClosed();
			}
		}
		
		private class InterstitialAgent : FullScreenAgent
		{
			InterstitialAd interstitialAd;
			public InterstitialAgent(string placement, IInterstitialListener listener) : base(placement, listener) { }

			public override void LoadAd(bool position_changed, bool size_changed)
			{
				interstitialAd = new InterstitialAd(placementId);
				
				interstitialAd.OnAdLoadSucceeded += HandleOnAdLoadSucceeded;
				
				interstitialAd.OnAdLoadFailed += HandleAdLoadFailed;
				
				interstitialAd.OnAdDismissed += HandleAdDismissed;
				
				interstitialAd.OnUserLeftApplication += HandleUserLeftApplication;
				
				interstitialAd.OnAdReceived += HandleAdReceived;
				
				interstitialAd.OnAdDisplayFailed += HandleAdDisplayFailed;
				
				interstitialAd.OnAdWillDisplay += HandleAdWillDisplay;
				
				interstitialAd.LoadAd();
				
			}
			
			
			public override bool IsAdReady() { return interstitialAd != null && interstitialAd.isReady();}
			
			public override void ShowAd()
			{
				if (IsAdReady())
				{
					base.ShowAd();
					interstitialAd.Show();
				}
			}
		}
		
		private class RewardedAgent : FullScreenAgent ,IRewardedAgent
		{			
			RewardedVideoAd rewardedVideoAd;

			public RewardedAgent(string placement, IRewardedListener listener) : base(placement, listener) { }
			public void AdCompleted() { ((IRewardedListener)listener).OnCompleted(); 	}
			
			public override void LoadAd(bool position_changed, bool size_changed)
			{
				rewardedVideoAd = new RewardedVideoAd (placementId);
				
				rewardedVideoAd.OnAdLoadSucceeded += HandleOnAdLoadSucceeded;
				
				rewardedVideoAd.OnAdLoadFailed += HandleAdLoadFailed;
				
				rewardedVideoAd.OnAdDismissed += HandleAdDismissed;
				
				rewardedVideoAd.OnUserLeftApplication += HandleUserLeftApplication;
				
				rewardedVideoAd.OnAdReceived += HandleAdReceived;

				rewardedVideoAd.OnAdDisplayFailed += HandleAdDisplayFailed;
				
				rewardedVideoAd.OnAdWillDisplay += HandleAdWillDisplay;

				rewardedVideoAd.OnAdRewardActionCompleted += HandleRewardActionCompleted;

				rewardedVideoAd.LoadAd();
			}
			
			public override bool IsAdReady() { return rewardedVideoAd != null && rewardedVideoAd.isReady(); }
			
			public override void ShowAd()
			{
				if (IsAdReady())
				{
					base.ShowAd();
					rewardedVideoAd.Show();
				}
			}

			public void HandleRewardActionCompleted(object sender, AdRewardActionCompletedEventArgs args)
			{
				AdCompleted();
			}
			
		}
		#endregion GeneratedAgents
		
		//--------------------------------------------------------------

		static InMobiProvider instance;

		const string network = "InMobi";

		public static InMobiProvider Create()
		{
			if (instance == null) return instance = new InMobiProvider();
			return null;
		}
		
		private InMobiParams settings;
		
		private BannerAgent banner;
		private InterstitialAgent interstitial;
		private RewardedAgent rewarded;

		InMobiPlugin inmobiPlugin;

		private InMobiProvider() { }

		String demo_app_id
		{
			get
			{
				return "4028cb8b2c3a0b45012c406824e800ba";
			}
		}

		string demo_banner_id { get {
			if (Application.platform == RuntimePlatform.IPhonePlayer)
				return "1464947431995";
			return "1467162141987";
		} }

		string demo_interstitial_id { get {
			if (Application.platform == RuntimePlatform.IPhonePlayer)
				return "1467548435003";
			return "1449234710847";
		} }

		string demo_rewarded_id { get {
			if (Application.platform == RuntimePlatform.IPhonePlayer)
				return "1465883204802";
			return "1465237901291";
		} }
	
		protected override void ProcessParams(String json_settings)
		{
			LogMessage("processing JSON params",false);

			settings = json_settings.Equals(demo_id) ?
			
			new InMobiParams(demo_app_id,demo_banner_id,demo_interstitial_id,demo_rewarded_id):
			JsonUtility.FromJson<InMobiParams>(json_settings);
			
			LogMessage("processing params " + (settings != null ? settings.GetNotEmptyParams() : "none"),false);
			
			if (settings != null && settings.IsValid())
			{
				inmobiPlugin = new InMobiPlugin (settings.AccountID, consent);
				
				#if DEBUG_MODE
				inmobiPlugin.SetLogLevel("Debug");
				#endif
				
				OBTAVEL.DelayedCallHandler.DelayedCall(OnInitializedDone, 5 , true) ;              
			}
			else  OnInitialized(false, "init failure, not all params received");
		}

		protected override void UpdateConsent()
		{
			if (inmobiPlugin != null) inmobiPlugin.SetConsent(consent);
		}

		protected override String GetNetwork() { return network;}

		protected override IBannerAgent GetBannerAgent() { return banner; }

		protected override IInterstitialAgent GetInterstitialAgent() { return interstitial; }

		protected override IRewardedAgent GetReweardedAgent() { return rewarded; }

		public override string GetMediationName(AdType type)
		{
			return "7.1.1";
		}

		public override bool TrySetBannerListener(IBannerListener listener)
		{
			if (String.IsNullOrEmpty(settings.banner_PlacementID)) return false;
			banner = new BannerAgent(settings.banner_PlacementID, listener);

			return banner != null;
		}

		public override bool TrySetInterListener(IInterstitialListener listener)
		{
			if (String.IsNullOrEmpty(settings.inter_PlacementID)) return false;
			interstitial = new InterstitialAgent(settings.inter_PlacementID, listener);

			return interstitial != null;
		}

		public override bool TrySetRewardedListener(IRewardedListener listener)
		{
			if (String.IsNullOrEmpty(settings.reward_PlacementID)) return false;
			rewarded = new RewardedAgent(settings.reward_PlacementID, listener);

			return rewarded != null;
		}

	}

}
