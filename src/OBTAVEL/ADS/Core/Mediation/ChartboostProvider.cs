/*
 * Connects the Chartboost SDK to the mediation base class for interstitial and rewarded ads;
 * banners are not supported. The private constructor subscribes handlers to Chartboost's static
 * events. ProcessParams reads AppID and AppSignature, or platform-specific demo values, and starts
 * the SDK. The result arrives later in didInitialize, which also applies the caching settings.
 * Each SDK event goes to the matching agent, and both agents use the default CBLocation.
 */
using System;
using ChartboostSDK;
using OBTAVEL.ADS.Core.Mediation.Agents;
using UnityEngine;

namespace OBTAVEL.ADS.Core.Mediation
{
[AdsProviderNet(network)]
public class ChartboostProvider : AdProviderBase
{
	static ChartboostProvider instance;
	const string network = "Chartboost";
	InterstitialAgent interstitial;
	RewardedAgent rewarded;

	/// <summary>
	/// Applied after a successful initialization. These settings turn off interstitials in the
	/// first session and turn off auto-caching, so loading happens only through LoadAd's CacheAd.
	/// </summary>
	const bool REQUEST_ON_FIRST_SESSION = false;
	const bool AUTO_CHACHE = false;

	[Serializable]
	public class ChartboostParams
	{
		public string AppID;
		public string AppSignature;

		public ChartboostParams() { }

		public ChartboostParams(string AppID, string AppSignature)
		{
			this.AppID = AppID;
			this.AppSignature = AppSignature;
		}

		public bool IsValid()
		{
			// Both values must be present; one alone is not enough.
			return !string.IsNullOrEmpty(AppID) 
				&& !string.IsNullOrEmpty(AppSignature);
		}

		public string GetNotEmptyParams()
		{
			// Lists only the field names, never their values, and gives "[ ]" when the params are
			// invalid.
			return "[" + (!IsValid() ? " " :
			" AppID " +
			" AppSignature ") + "]";
		}
	}

	#region publicly available

	public static ChartboostProvider Create()
	{
		// Only the first call returns a provider; any later call returns null. This keeps the SDK
		// event handlers from being subscribed twice.
		if (instance == null)
			return instance = new ChartboostProvider();
		return null;
	}

	protected override string GetNetwork(){ return network; }

	protected override void ProcessParams(string json_settings)
	{
		LogMessage("processing JSON params", false);
		ChartboostParams settings = json_settings.Equals(demo_id) 
			? new ChartboostParams(demo_app_id, demo_app_signature)
			: JsonUtility.FromJson<ChartboostParams>(json_settings);

		// On valid params, success or failure is reported later from didInitialize. Only invalid
		// params fail here right away.
		if (settings != null && settings.IsValid())
        {
            LogMessage("initializing with " + settings.GetNotEmptyParams(), false);
            Chartboost.CreateWithAppId(settings.AppID, settings.AppSignature);
        } 
		else
			OnInitialized(false, "not all params received");
	}

    protected override void UpdateConsent()
    {
        // Consent is forwarded only after the SDK has reported successful initialization.
        if (initialized)
            Chartboost.setPIDataUseConsent(consent ? CBPIDataUseConsent.YesBehavioral : CBPIDataUseConsent.NoBehavioral);
    }
    #endregion

    #region private members

    bool initialized;
	/// <summary>
	/// The single location passed to both the interstitial agent and the rewarded agent.
	/// </summary>
	CBLocation location = CBLocation.Default;

	string demo_app_id {
		// iPhone builds get the iOS demo ID; every other platform gets the Android one.
		get { return Application.platform == RuntimePlatform.IPhonePlayer 
                ? "YOUR_CHARTBOOST_DEMO_IOS_APP_ID" : "YOUR_CHARTBOOST_DEMO_ANDROID_APP_ID";
    }}
	const string androidExampleAppID = "YOUR_CHARTBOOST_ANDROID_EXAMPLE_APP_ID";
	const string androidExampleAppSignature = "YOUR_CHARTBOOST_ANDROID_EXAMPLE_APP_SIGNATURE";

	string demo_app_signature {
		get { return Application.platform == RuntimePlatform.IPhonePlayer 
                ? "YOUR_CHARTBOOST_DEMO_IOS_APP_SIGNATURE" : "YOUR_CHARTBOOST_DEMO_ANDROID_APP_SIGNATURE";
    }}
	const string iOSExampleAppID = "YOUR_CHARTBOOST_IOS_EXAMPLE_APP_ID";
	const string iOSExampleAppSignature = "YOUR_CHARTBOOST_IOS_EXAMPLE_APP_SIGNATURE";

	ChartboostProvider()
	{
		// These subscriptions are made once per instance. With Create allowing one instance, each
		// handler is added once.
		SetListeners();
	}

	private void SetUpSDKSettings()
	{
		Chartboost.setShouldRequestInterstitialsInFirstSession(REQUEST_ON_FIRST_SESSION);
		Chartboost.setAutoCacheAds(AUTO_CHACHE);
	}

	private void SetListeners()
	{
		Chartboost.didInitialize += didInitialize;
		Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
		Chartboost.didDismissInterstitial += didDismissInterstitial;
		Chartboost.didClickInterstitial += didClickInterstitial;
		Chartboost.didCacheInterstitial += didCacheInterstitial;
		Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;
		Chartboost.didFailToRecordClick += didFailToRecordClick;
		Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
		Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
		Chartboost.didClickRewardedVideo += didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
		Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
		Chartboost.willDisplayVideo += willDisplayVideo;
	}

	protected override IBannerAgent GetBannerAgent(){
		return null;
	}

	protected override IInterstitialAgent GetInterstitialAgent(){
		return interstitial;
	}

	protected override IRewardedAgent GetReweardedAgent(){
		return rewarded;
	}

	public override bool TrySetBannerListener (IBannerListener listener)
	{
		return false; // banner ads are not supported
	}

	public override bool TrySetInterListener(IInterstitialListener listener)
	{
		// Each call replaces the agent, and the SDK handlers then use only the new one.
		interstitial = new InterstitialAgent(listener, location);
		return interstitial != null;
	}

	public override bool TrySetRewardedListener(IRewardedListener listener)
	{
		rewarded = new RewardedAgent(listener, location);
		return rewarded != null;
	}

	#endregion

	#region  SDK listeners
	private void didInitialize(bool status)
	{
		// Records the status so that UpdateConsent only calls the SDK after a successful start.
		initialized = status;
		LogMessage(string.Format("didInitialize: {0}", status), false);
		if (status)
			SetUpSDKSettings();
		OnInitialized(status, string.Empty);
	}

	void didFailToLoadInterstitial(CBLocation location, CBImpressionError error)
	{
		LogMessage(string.Format("didFailToLoadInterstitial: {0} at location {1}", error, location), true);
		if (interstitial != null)
		{
			// A display error is treated as a close before the ad is reported not ready. AdClosed
			// notifies the listener only if a show was in progress.
			if (error == CBImpressionError.ErrorDisplayingView)
				interstitial.AdClosed();
			interstitial.AdReadyChanged(false, error.ToString());
		}
	}

	void didDismissInterstitial(CBLocation location)
	{
		if (interstitial != null)
		    interstitial.AdClosed();
	}

	void didClickInterstitial(CBLocation location)
	{
		if (interstitial != null)
			interstitial.AdClicked();
	}

	void didCacheInterstitial(CBLocation location)
	{
		if (interstitial != null)
			interstitial.AdReadyChanged(true);
	}

	bool shouldDisplayInterstitial(CBLocation location)
	{
		// The returned flag lets the SDK display the ad only when this agent asked to show it, and
		// AdShown is sent only in that case.
		var showing = interstitial != null && interstitial.IsShowing();
		if (showing) interstitial.AdShown();
		return showing;
	}

	void didFailToRecordClick(CBLocation location, CBClickError error)
	{
		LogMessage(string.Format("didFailToRecordClick: {0} at location: {1}", error, location), true);
	}

	void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error)
	{
		if (rewarded != null)
		{
			if (error == CBImpressionError.ErrorDisplayingView)
				rewarded.AdClosed();
			rewarded.AdReadyChanged(false, error.ToString());
		}
	}

	void didDismissRewardedVideo(CBLocation location)
	{
		if (rewarded != null)
			rewarded.AdClosed();
	}

	void didClickRewardedVideo(CBLocation location)
	{
		if (rewarded != null)
			rewarded.AdClicked();
	}

	void didCacheRewardedVideo(CBLocation location)
	{
		if (rewarded != null)
			rewarded.AdReadyChanged(true);
	}

	/// <summary>
	/// Uses the same rule as shouldDisplayInterstitial, for rewarded video.
	/// </summary>
	bool shouldDisplayRewardedVideo(CBLocation location)
	{
		var showing = rewarded != null && rewarded.IsShowing();
		if (showing) rewarded.AdShown();
		return showing;
	}

	/// <summary>
	/// Completion is forwarded whatever the reward value is.
	/// </summary>
	void didCompleteRewardedVideo(CBLocation location, int reward)
	{
		if (rewarded != null)
			rewarded.AdCompleted();
	}

	void willDisplayVideo(CBLocation location)
	{
		LogMessage("willDisplayVideo: " + location, false);
	}

	#endregion

	#region inner types

	/// <summary>
	/// Shared logic for both Chartboost full-screen formats. ShowAd sets is_showing, the
	/// shouldDisplay handlers read it, and AdClosed clears it, so each show is closed at most once.
	/// </summary>
	abstract class FullscreenAgent : InterstitialBaseAgent
	{
		protected CBLocation location;
		protected bool is_showing;

		protected abstract void CacheAd();
		public FullscreenAgent(IInterstitialListener listener, CBLocation location) :base (listener) 
		{
			this.location = location;
		}

		public override void DisposeAd()
		{}

		public override void LoadAd(bool position_changed, bool size_changed)
		{
			// A cached ad is reported ready again instead of being cached again.
			if (!IsAdReady())
                CacheAd();
            else
                AdReadyChanged(true);
		}

		public override void ShowAd()
		{
			// If nothing is cached, is_showing stays false, so the SDK's shouldDisplay check
			// returns false.
			is_showing = IsAdReady();
		}

		public bool IsShowing(){
			return is_showing;
		}

		public override void AdClosed()
		{
			// This guard stops a display error followed by a dismiss from notifying the listener
			// twice.
			if (is_showing)
            {
				is_showing = false;
				base.AdClosed();
			}
		}
	}

	class InterstitialAgent : FullscreenAgent
	{
        public InterstitialAgent(IInterstitialListener listener, CBLocation location) : base(listener, location)
        {
            this.location = location;
        }

        protected override void CacheAd()
        {
			Chartboost.cacheInterstitial(location);
        }

        public override bool IsAdReady()
        {
			return Chartboost.hasInterstitial(location);
        }

		public override void ShowAd()
		{
			// is_showing is set before the SDK show call so that shouldDisplayInterstitial, which
			// reads it, sees the request.
			base.ShowAd();
			Chartboost.showInterstitial(location);
		}
	}

	class RewardedAgent : FullscreenAgent, IRewardedAgent
	{
		public RewardedAgent(IRewardedListener listener, CBLocation location) : base(listener, location)
		{

		}

		protected override void CacheAd()
		{
			Chartboost.cacheRewardedVideo(location);
		}

		public override bool IsAdReady()
		{
			return Chartboost.hasRewardedVideo(location);
		}

		public override void ShowAd()
		{
			// Uses the same order as the interstitial agent: is_showing is set before the SDK is
			// asked to show.
			base.ShowAd();
			Chartboost.showRewardedVideo(location);
		}

		/// <summary>
		/// Not an override; it is called directly from didCompleteRewardedVideo.
		/// </summary>
		public void AdCompleted()
		{
			((IRewardedListener)listener).OnCompleted();
		}

	}
	#endregion
}
}
