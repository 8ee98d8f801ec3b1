/*
 * Connects the Unity Ads SDK to the mediation layer through a single instance. ProcessParams
 * builds placement settings from JSON or from demo values, starts the SDK, and polls until the SDK
 * reports it is initialized before calling OnInitializedDone. Each TrySet…Listener creates an
 * agent and copies the matching placement ID into it, so an agent created before settings are
 * loaded gets an empty placement. The banner agent drives Advertisement.Banner through load and
 * error callbacks. The interstitial and rewarded agents check SDK readiness per placement and pass
 * show results on to their listeners.
 */
using OBTAVEL.ADS.Core.Mediation.Agents;
using OBTAVEL.ADS.Core.Mediation.Common;
using System;
using UnityEngine;
using UnityEngine.Advertisements;

namespace OBTAVEL.ADS.Core.Mediation {
	[AdsProviderNet("Unity")]
	public class UnityAdsProvider : AdProviderBase {

		/// <summary>
		/// Holds the single instance created by Create.
		/// </summary>
		static UnityAdsProvider instance;

		private UnityAdsProvider() { }

		/// <summary>
		/// JsonUtility fills this from the settings JSON. Per IsValid, GameID is required and at
		/// least one placement must be non-empty.
		/// </summary>
		[Serializable]
		public class UnityAdsParams {
			public string GameID;
			public string banner_PlacementID = string.Empty;
			public string inter_PlacementID = string.Empty;
			public string reward_PlacementID = string.Empty;

			public UnityAdsParams() { }
			public UnityAdsParams(string GameID,
				string banner_PlacementID, 
				string inter_PlacementID, 
				string reward_PlacementID) {
				this.GameID = GameID;
				this.banner_PlacementID = banner_PlacementID;
				this.inter_PlacementID = inter_PlacementID;
				this.reward_PlacementID = reward_PlacementID;
			}

			public bool IsValid() {
				return !string.IsNullOrEmpty(GameID) && 
					  (!string.IsNullOrEmpty(banner_PlacementID) || !string.IsNullOrEmpty(inter_PlacementID) || !string.IsNullOrEmpty(reward_PlacementID));
			}

			/// <summary>
			/// Lists only the names of fields that are set; for example, a GameID plus a reward
			/// placement gives "[ GameID  reward_PlacementID ]".
			/// </summary>
			public string GetNotEmptyParams() {
				string str = "[";

				if (!string.IsNullOrEmpty(GameID)) str += " GameID ";
				if (!string.IsNullOrEmpty(banner_PlacementID)) str += " banner_PlacementID ";
				if (!string.IsNullOrEmpty(inter_PlacementID)) str += " inter_PlacementID ";
				if (!string.IsNullOrEmpty(reward_PlacementID)) str += " reward_PlacementID ";

				return str + "]";
			}
		}


		/// <summary>
		/// The demo game id differs between iOS players and all other platforms; it is used only
		/// when the settings string equals demo_id.
		/// </summary>
		private string demo_game_id {
			get {
				if (Application.platform == RuntimePlatform.IPhonePlayer)
					return "YOUR_IOS_GAME_ID";
				else
					return "YOUR_GAME_ID";
			}
		}
		private string demo_banner_placement {
			get {
				return "banner";
			}
		}
		private string demo_inter_placement {
			get {
				return "video";
			}
		}
		private string demo_reward_placement {
			get {
				return "rewardedVideo";
			}
		}

		UnityAdsParams settings;

		BannerAgent banner;
		InterstitialAgent interstitial;
		ReweardedAgent rewarded;


		#region AdProvider

		const string network = "Unity";
		const bool DEBUG_MODE = false;
		const bool TEST_MODE = false;

		/// <summary>
		/// Only the first call creates the provider; every later call returns null, so callers must
		/// handle a null result.
		/// </summary>
		public static UnityAdsProvider Create() {
			if (instance == null)
				return instance = new UnityAdsProvider();
			
			return null;
		}

		protected override string GetNetwork() {
			return network;
		}

		protected override IBannerAgent GetBannerAgent() {
			return banner;
		}

		protected override IInterstitialAgent GetInterstitialAgent() {
			return interstitial;
		}

		protected override IRewardedAgent GetReweardedAgent() {
			return rewarded;
		}

		/// <summary>
		/// With valid settings, Advertisement.Initialize starts and a first readiness check runs
		/// after 2 seconds; missing or invalid settings fail initialization at once.
		/// </summary>
		protected override void ProcessParams(string json_settings) {
			if (!IsSupported()) {
				LogMessage("init failure, platfrom not supported", true);
				return;
			}

			LogMessage("processing JSON params");

			if (json_settings.Equals(demo_id))
				settings = new UnityAdsParams(demo_game_id, demo_banner_placement, demo_inter_placement, demo_reward_placement);
			else
				settings = JsonUtility.FromJson<UnityAdsParams>(json_settings);

			if (settings != null && settings.IsValid()) {
				LogMessage("initializing with " + settings.GetNotEmptyParams());
				Advertisement.Initialize(settings.GameID, TEST_MODE);
				DelayedCallHandler.DelayedCall(OnInitializedDelayed, 2f, true);
			}
            else {
				OnInitialized(false, "init failure, not all params received");
			}
		}

		/// <summary>
		/// If the SDK is not yet initialized, the check is scheduled again 3 seconds later, and
		/// this repeats without a retry count until it succeeds.
		/// </summary>
		private void OnInitializedDelayed() {
			if (Advertisement.isInitialized) {
				OnInitializedDone();
				return;
			}
			DelayedCallHandler.DelayedCall(OnInitializedDelayed, 3f, true);
		}
		
		/// <summary>
		/// Passes the consent value to the SDK as GDPR metadata under the key "consent".
		/// </summary>
		protected override void UpdateConsent() {
			if (IsSupported()) {
				var gdpr = new MetaData("gdpr");
				gdpr.Set("consent", GetConsent());
				Advertisement.SetMetaData(gdpr);
			}
		}

		#endregion

		/// <summary>
		/// Succeeds whenever the agent exists; the placement may be empty if settings were not
		/// loaded yet.
		/// </summary>
		bool TrySetAdParams(UnityAdAgent agent, string placementId) {
			if (agent != null) {
				agent.SetPlacement(placementId);
				return true;
			}
			return false;
		}

		bool TrySetBannerAdParams() {
			var placementId = settings == null ? string.Empty : settings.banner_PlacementID;
			return TrySetAdParams(banner, placementId);
		}
		
		bool TrySetInterstitialAdParams() {
			var placementId = settings == null ? string.Empty : settings.inter_PlacementID;
			return TrySetAdParams(interstitial, placementId);
		}

		bool TrySetRewardedAdParams() {
			var placementId = settings == null ? string.Empty : settings.reward_PlacementID;
			return TrySetAdParams(rewarded, placementId);
		}

		public override string GetMediationName(AdType type) {
			return null;
		}

		bool IsSupported() {
            return true;
        }

		#region SetAgents

		/// <summary>
		/// Each call replaces the agent. The result only says whether the placement could be
		/// assigned, which is true once the agent exists.
		/// </summary>
		public override bool TrySetBannerListener(IBannerListener listener) {
			if (IsSupported()) {
				banner = new BannerAgent(listener);
				return TrySetBannerAdParams();
			}
			return false;
		}

		public override bool TrySetInterListener(IInterstitialListener listener) {
			if (IsSupported()) {
				interstitial = new InterstitialAgent(listener);
				return TrySetInterstitialAdParams();
			}
			return false;
		}

		public override bool TrySetRewardedListener(IRewardedListener listener) {
			if (IsSupported()) {
				rewarded = new ReweardedAgent(listener);
				return TrySetRewardedAdParams();
			}
			return false;
		}

		#endregion


		#region Agents

		/// <summary>
		/// Shared base that holds the placement ID; its DisposeAd does nothing, and the banner
		/// agent overrides it.
		/// </summary>
		private abstract class UnityAdAgent : AdAgent {
            protected string placementId = string.Empty;

            public UnityAdAgent(IBannerListener listener) : base(listener) { }

            public void SetPlacement(string placementId) {
                this.placementId = placementId;
            }

            public override void DisposeAd() {
            }
        }



        /// <summary>
        /// Shows one banner at a time through the static Advertisement.Banner API and only accepts
        /// sizes of at least 320x50.
        /// </summary>
        private class BannerAgent : UnityAdAgent, IBannerAgent {
            const bool destroy_on_dispose = true;

            static AdSize supported_size = AdSize.Standard_banner_320x50;
            bool banner_visible;

            public BannerAgent(IBannerListener listener) : base(listener) {
                
            }

            /// <summary>
            /// Needs both the agent's flag, set in OnLoad, and the SDK's own loaded state.
            /// </summary>
            public override bool IsAdReady() {
                return ad_ready && Advertisement.Banner.isLoaded;
            }

            /// <summary>
            /// Rejects smart banners and any size smaller than 320x50 in either dimension; for
            /// example, 300x250 fails because 300 &lt; 320, while 728x90 passes. On rejection a
            /// visible banner is hidden first; otherwise the old banner is destroyed and a new load
            /// begins.
            /// </summary>
            public override void LoadAd(bool position_changed, bool size_changed) {
                AdSize size = listener.GetSize();

                if (size.Equals(AdSize.Smart_banner) || size.h < supported_size.h || size.w < supported_size.w) {
                    if (banner_visible) {
                        HideAd();
                    }
                    OnAdReadyChanged(false, "NotSupportedSize");
                    return;
                }

                DisposeAd();
                LoadBanner();
            }

            void LoadBanner() {
                Advertisement.Banner.Load(placementId, new BannerLoadOptions { loadCallback = OnLoad, errorCallback = OnError });
            }

            /// <summary>
            /// Reports ready only when the flag changes, so repeated load callbacks do not notify
            /// again.
            /// </summary>
            void OnLoad() {
                if (ad_ready == false) AdReadyChanged(true);
            }

            void OnError(string message) {
                AdReadyChanged(false, message);
            }

            public override void ShowAd() {
                banner_visible = true;
                Advertisement.Banner.Show(placementId);
            }

            public void HideAd() {
                HideBanner(false, true);
            }

            /// <summary>
            /// Clears both flags and destroys the banner without notifying the listener; LoadAd
            /// calls this before each new load.
            /// </summary>
            public override void DisposeAd() {
                ad_ready = ad_loading = false;
                HideBanner(true, false);
            }

            

            /// <summary>
            /// Acts when the banner is visible or when destroy is requested. The not-ready notice
            /// is sent only when notify is set and the banner no longer counts as ready.
            /// </summary>
            public void HideBanner(bool destroy = false, bool notify = true) {
                if (banner_visible || destroy) {
                    banner_visible = false;
                    Advertisement.Banner.Hide(destroy);
                    if (notify && !IsAdReady()) {
                        AdReadyChanged(false, "BannerHidden");
                    }
                }
            }
        }

        /// <summary>
        /// Readiness comes from Advertisement.IsReady for the placement; LoadAd starts no request
        /// and only reports ready when the SDK already is ready.
        /// </summary>
        private class InterstitialAgent : UnityAdAgent, IInterstitialAgent {
            public InterstitialAgent(IInterstitialListener listener) : base(listener) {
				SetListeners();
			}

            protected virtual void SetListeners() {
                
            }

            public override bool IsAdReady() {
                return Advertisement.IsReady(placementId);
            }

            public override void LoadAd(bool position_changed, bool size_changed) {
                if (IsAdReady()) AdReadyChanged(true);
            }

            /// <summary>
            /// The listener hears OnShown before Advertisement.Show runs; the result callback then
            /// reports completion and closing.
            /// </summary>
            public override void ShowAd() {
                AdShown();
                Advertisement.Show(placementId, new ShowOptions { resultCallback = OnShowResult });
            }

            /// <summary>
            /// Only a Finished result counts as completed, but every result, including skipped or
            /// failed, still closes the ad.
            /// </summary>
            void OnShowResult(ShowResult result) {
                if (result == ShowResult.Finished) AdCompleted();
                AdClosed();
            }

            public virtual void AdCompleted() {
                
            }

            /// <summary>
            /// After closing, readiness is announced again when the SDK has the placement ready but
            /// the agent's flag is false.
            /// </summary>
            public virtual void AdClosed() {
				((IInterstitialListener)listener).OnClosed();

				if (IsAdReady() && ad_ready == false)
					AdReadyChanged(true);
			}

			public virtual void AdShown() {
				((IInterstitialListener)listener).OnShown();
			}
		}

		/// <summary>
		/// Follows the same flow as InterstitialAgent, except that a Finished result reaches the
		/// listener's OnCompleted.
		/// </summary>
		private class ReweardedAgent : InterstitialAgent, IRewardedAgent {
            public ReweardedAgent(IRewardedListener listener) : base(listener) {
				
			}

			public override void AdCompleted() {
				((IRewardedListener)listener).OnCompleted();
			}
		}

		#endregion
	}
}
