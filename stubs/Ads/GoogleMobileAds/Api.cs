// Stands in for the Google Mobile Ads SDK (GoogleMobileAds.Api): requests, banner views, interstitials and the rewarded video; loads succeed at once, a shown ad opens, then closes (a rewarded one also rewards).
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		/// The last request an ad was loaded with, so tests can read the flags it carried.
		public static AdRequest Last { get; internal set; }

		public bool? TagForChildDirectedTreatment { get; private set; }
		public Dictionary<string, string> Extras { get; private set; }

		AdRequest(Builder builder)
		{
			TagForChildDirectedTreatment = builder.tag;
			Extras = new Dictionary<string, string>(builder.extras);
		}

		public class Builder
		{
			internal bool? tag;
			internal readonly Dictionary<string, string> extras = new Dictionary<string, string>();

			public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) { tag = tagForChildDirectedTreatment; return this; }
			public Builder AddExtra(string key, string value) { extras[key] = value; return this; }
			public AdRequest Build() { return new AdRequest(this); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize(-1, -2);
		public AdSize(int width, int height) { }
	}

	public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class Reward : EventArgs
	{
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}

	public class BannerView
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

		public void LoadAd(AdRequest request)
		{
			AdRequest.Last = request;
			if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
		}

		// Nothing is drawn here: showing, hiding and destroying leave no trace.
		public void Show() { }
		public void Hide() { }
		public void Destroy() { }
		public string MediationAdapterClassName() { return "GoogleMobileAds"; }
	}

	public class InterstitialAd
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		bool loaded;

		public InterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request)
		{
			AdRequest.Last = request;
			loaded = true;
			if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
			if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
		}

		public void Destroy() { loaded = false; }
		public string MediationAdapterClassName() { return "GoogleMobileAds"; }
	}

	public class RewardBasedVideoAd
	{
		static RewardBasedVideoAd instance;
		public static RewardBasedVideoAd Instance { get { return instance ?? (instance = new RewardBasedVideoAd()); } }

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		bool loaded;

		RewardBasedVideoAd() { }

		public void LoadAd(AdRequest request, string adUnitId)
		{
			AdRequest.Last = request;
			loaded = true;
			if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
			if (OnAdRewarded != null) OnAdRewarded(this, new Reward());
			if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
		}

		public string MediationAdapterClassName() { return "GoogleMobileAds"; }
	}
}
