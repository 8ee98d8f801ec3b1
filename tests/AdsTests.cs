// Ads core (issue 5): the ads manager started at boot on the editor's Dummy provider; interstitials, rewarded videos and banners.
using System.Reflection;
using OBTAVEL;
using OBTAVEL.ADS;
using OBTAVEL.ADS.Core;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
	// The Dummy provider's full-screen OnGUI buttons.
	const string CloseInterstitial = "Close\n\ninterstitial";
	const string CompleteRewarded = "Complete\n\nrewarded";

	[Fact]
	public void InterstitialAskedForTwiceWithinTheIntervalShowsOnce()
	{
		int closed = 0;
		ManagerGoogle.OnInterstitialClosed += () => closed++;
		Engine.Run(2f);
		ManagerGoogle.ShowInterstitial();
		Engine.Gui(CloseInterstitial);
		Engine.Run(2f);
		Assert.True(AdsInterop.manager.IsAdLoaded(AdType.Interstitial));
		ManagerGoogle.ShowInterstitial();
		Engine.Gui(CloseInterstitial);
		Engine.Run(2f);
		Assert.Equal(1, closed);
	}

	[Fact]
	public void RewardedVideoCompletedThroughTheDummyCallsOnSuccess()
	{
		bool success = false, failed = false;
		Engine.Run(2f);
		Assert.True(ManagerGoogle.TryShowRewardedVideoAd(() => success = true, () => failed = true, false, false));
		Engine.Gui(CompleteRewarded);
		Engine.Run(1f);
		Assert.True(success);
		Assert.False(failed);
	}

	[Fact]
	public void RewardedVideoThatFailsToLoadCallsOnFail()
	{
		Object.FindObjectOfType<DummyProvider>().fail_percent = 1f;
		bool failed = false;
		Engine.Run(2f);
		Assert.False(ManagerGoogle.TryShowRewardedVideoAd(null, () => failed = true, false, false));
		Assert.True(failed);
	}

	[Fact]
	public void AnAdLoadedBeforeItsLoadingDeadlineIsNotReportedNotReadyAfterIt()
	{
		bool? ready = null;
		OBTAVEL.Analytics.AdEventsListener.OnAdEvent += (network, type, state) => { if (type == AdType.Interstitial) ready = state; };
		Engine.Run(2f);
		Assert.True(ready);
		Engine.Run(12f);
		Assert.True(ready);
	}

	[Fact]
	public void BannerShownAndHiddenAtOnceStaysUpForItsMinimumTime()
	{
		var dummy = Object.FindObjectOfType<DummyProvider>();
		Engine.Run(6f);
		ManagerGoogle.ShowSmallBanner(false, AdPosition.None);
		Assert.True(dummy.banner_visible);
		ManagerGoogle.HideSmallBanner(false);
		Engine.Run(4.5f);
		Assert.True(dummy.banner_visible);
		Engine.Run(1f);
		Assert.False(dummy.banner_visible);
	}

	[Fact]
	public void BannerManagerRebuiltWhileAHideWaitsHidesAndShowsTheBannerAfterwards()
	{
		var dummy = Object.FindObjectOfType<DummyProvider>();
		Engine.Run(6f);
		ManagerGoogle.ShowSmallBanner(false, AdPosition.None);
		ManagerGoogle.HideSmallBanner(false);
		typeof(IAdsManager).Assembly.GetType("OBTAVEL.ADS.Core.AdsManager").GetMethod("CreateOrUpdateProviders", BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(AdsInterop.manager, new object[] { AdsSettings.CreateForEditor() });
		Engine.Run(6f);
		Assert.False(dummy.banner_visible);
		ManagerGoogle.ShowSmallBanner(false, AdPosition.None);
		Assert.True(dummy.banner_visible);
	}
}
