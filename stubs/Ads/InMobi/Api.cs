// Stands in for the InMobi SDK (InMobiAds.Api): the plugin keeps the consent, ads load at once, and a shown full-screen ad will display, then is dismissed (a rewarded video also completes its reward action). The client interfaces are the game's own (src/InMobiAds).
using System;

namespace InMobiAds.Api
{
	public enum InMobiAdPosition { TopCenter, TopLeft, TopRight, BottomCenter, BottomLeft, BottomRight }

	public class AdLoadFailedEventArgs : EventArgs
	{
		public string Error { get; set; }
	}

	public class AdInteractionEventArgs : EventArgs
	{
	}

	public class AdRewardActionCompletedEventArgs : EventArgs
	{
	}

	public class InMobiPlugin
	{
		/// The consent the plugin was last given, at its start or later.
		public static bool Consent { get; private set; }

		public InMobiPlugin(string accountId, bool consent) { Consent = consent; }

		public void SetConsent(bool consent) { Consent = consent; }
	}

	public class BannerAd
	{
		public event EventHandler<EventArgs> OnAdLoadSucceeded;
		public event EventHandler<AdLoadFailedEventArgs> OnAdLoadFailed;
		public event EventHandler<EventArgs> OnUserLeftApplication;

		public BannerAd(string placementId, int width, int height, int position) { }

		public void LoadAd() { if (OnAdLoadSucceeded != null) OnAdLoadSucceeded(this, EventArgs.Empty); }

		// Nothing is drawn here: showing, hiding and destroying leave no trace.
		public void ShowAd() { }
		public void HideAd() { }
		public void DestroyAd() { }
	}

	public class InterstitialAd
	{
		public event EventHandler<EventArgs> OnAdLoadSucceeded;
		public event EventHandler<AdLoadFailedEventArgs> OnAdLoadFailed;
		public event EventHandler<EventArgs> OnAdDismissed;
		public event EventHandler<EventArgs> OnUserLeftApplication;
		public event EventHandler<EventArgs> OnAdReceived;
		public event EventHandler<EventArgs> OnAdDisplayFailed;
		public event EventHandler<EventArgs> OnAdWillDisplay;

		bool ready;

		public InterstitialAd(string placementId) { }

		public void LoadAd()
		{
			ready = true;
			if (OnAdReceived != null) OnAdReceived(this, EventArgs.Empty);
			if (OnAdLoadSucceeded != null) OnAdLoadSucceeded(this, EventArgs.Empty);
		}

		public bool isReady() { return ready; }

		public void Show()
		{
			if (!ready) return;
			ready = false;
			if (OnAdWillDisplay != null) OnAdWillDisplay(this, EventArgs.Empty);
			Rewarded();
			if (OnAdDismissed != null) OnAdDismissed(this, EventArgs.Empty);
		}

		protected virtual void Rewarded() { }
	}

	public class RewardedVideoAd : InterstitialAd
	{
		public event EventHandler<AdRewardActionCompletedEventArgs> OnAdRewardActionCompleted;

		public RewardedVideoAd(string placementId) : base(placementId) { }

		protected override void Rewarded()
		{
			if (OnAdRewardActionCompleted != null) OnAdRewardActionCompleted(this, new AdRewardActionCompletedEventArgs());
		}
	}
}
