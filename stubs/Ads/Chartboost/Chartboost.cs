// Stands in for the Chartboost SDK (ChartboostSDK.Chartboost, CBLocation, CBImpressionError): it starts and caches at once; a shown ad is asked for through should-display, then dismissed (a rewarded video also completed). Its enums CBPIDataUseConsent and CBClickError are the game's own (src/ChartboostSDK).
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;
		CBLocation(string name) { this.name = name; }
		public override string ToString() { return name; }
	}

	public enum CBImpressionError
	{
		ErrorDisplayingView
	}

	public class Chartboost
	{
		public static event Action<bool> didInitialize;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
		public static event Action<CBLocation> didDismissInterstitial;
		public static event Action<CBLocation> didClickInterstitial;
		public static event Action<CBLocation> didCacheInterstitial;
		public static event Func<CBLocation, bool> shouldDisplayInterstitial;
		public static event Action<CBLocation, CBClickError> didFailToRecordClick;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
		public static event Action<CBLocation> didDismissRewardedVideo;
		public static event Action<CBLocation> didClickRewardedVideo;
		public static event Action<CBLocation> didCacheRewardedVideo;
		public static event Func<CBLocation, bool> shouldDisplayRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;
		public static event Action<CBLocation> willDisplayVideo;

		static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
		static readonly HashSet<CBLocation> rewarded_videos = new HashSet<CBLocation>();

		/// The data-use consent last given; Unknown before any.
		public static CBPIDataUseConsent PIDataUseConsent { get; private set; } = CBPIDataUseConsent.Unknown;

		public static void CreateWithAppId(string appId, string appSignature)
		{
			if (didInitialize != null) didInitialize(true);
		}

		public static void setPIDataUseConsent(CBPIDataUseConsent consent) { PIDataUseConsent = consent; }
		public static void setShouldRequestInterstitialsInFirstSession(bool shouldRequest) { }
		public static void setAutoCacheAds(bool autoCacheAds) { }

		public static void cacheInterstitial(CBLocation location)
		{
			interstitials.Add(location);
			if (didCacheInterstitial != null) didCacheInterstitial(location);
		}

		public static bool hasInterstitial(CBLocation location) { return interstitials.Contains(location); }

		public static void showInterstitial(CBLocation location)
		{
			if (!interstitials.Contains(location) || shouldDisplayInterstitial == null || !shouldDisplayInterstitial(location)) return;
			interstitials.Remove(location);
			if (didDismissInterstitial != null) didDismissInterstitial(location);
		}

		public static void cacheRewardedVideo(CBLocation location)
		{
			rewarded_videos.Add(location);
			if (didCacheRewardedVideo != null) didCacheRewardedVideo(location);
		}

		public static bool hasRewardedVideo(CBLocation location) { return rewarded_videos.Contains(location); }

		public static void showRewardedVideo(CBLocation location)
		{
			if (!rewarded_videos.Contains(location) || shouldDisplayRewardedVideo == null || !shouldDisplayRewardedVideo(location)) return;
			rewarded_videos.Remove(location);
			if (willDisplayVideo != null) willDisplayVideo(location);
			if (didCompleteRewardedVideo != null) didCompleteRewardedVideo(location, 1);
			if (didDismissRewardedVideo != null) didDismissRewardedVideo(location);
		}
	}
}
