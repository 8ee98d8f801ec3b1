// Ad-network providers (issue 15): the ads manager built from settings naming each network, over the SDK stand-ins.
using System.Linq;
using System.Reflection;
using ChartboostSDK;
using GoogleMobileAds.Api;
using InMobiAds.Api;
using OBTAVEL;
using OBTAVEL.ADS;
using OBTAVEL.ADS.Core;
using OBTAVEL.ADS.Core.Mediation;
using UnityEngine;
using Xunit;

public class ProvidersTests : GameTest
{
	// Settings asking the providers in the given order for every kind of ad.
	static AdsSettingsData Settings(params MediationInfo[] providers)
	{
		var data = ScriptableObject.CreateInstance<AdsSettingsData>();
		data.providers = providers;
		data.Banner = data.Interstitial = data.Rewarded = Enumerable.Range(0, providers.Length).ToArray();
		return data;
	}

	// Hands the settings to the ads manager as its settings loader does, and lets the providers start and load.
	static void StartAds(AdsSettingsData settings)
	{
		typeof(IAdsManager).Assembly.GetType("OBTAVEL.ADS.Core.AdsManager")
			.GetMethod("CreateOrUpdateProviders", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(AdsInterop.manager, new object[] { settings });
		Engine.Run(8f);
	}

	static string LastShown(AdType type)
	{
		string label, mediation;
		AdsInterop.manager.GetLastInfo(type, out label, out mediation);
		return label;
	}

	// An interstitial shows and closes, a rewarded video shows and completes, each from the named provider.
	static void AssertServes(string interstitial, string rewarded)
	{
		int closed = 0;
		bool completed = false;
		ManagerGoogle.OnInterstitialClosed += () => closed++;
		Assert.True(ManagerGoogle.ShowInterstitial(false, false));
		Assert.True(ManagerGoogle.TryShowRewardedVideoAd(() => completed = true, null, false, false));
		Engine.Run(1f);
		Assert.Equal(1, closed);
		Assert.True(completed);
		Assert.Equal(interstitial, LastShown(AdType.Interstitial));
		Assert.Equal(rewarded, LastShown(AdType.Rewarded));
	}

	[Theory]
	[InlineData(AdNetwork.Applovin, null)]
	[InlineData(AdNetwork.Chartboost, null)]
	[InlineData(AdNetwork.InMobi, "{\"AccountID\":\"account\",\"inter_PlacementID\":\"1\",\"reward_PlacementID\":\"2\"}")]
	[InlineData(AdNetwork.MyTarget, null)]
	[InlineData(AdNetwork.UnityAds, null)]
	public void NetworkOnItsSettingsOrDemoIdsShowsAnInterstitialAndCompletesARewardedVideo(string network, string settings)
	{
		StartAds(Settings(new MediationInfo(network) { settings = settings }));
		Assert.True(Logged(network + " started"));
		AssertServes(network, network);
	}

	[Theory]
	[InlineData(AdNetwork.Applovin)]
	[InlineData(AdNetwork.MyTarget)]
	[InlineData(AdNetwork.Admob)]
	[InlineData(GoogleRewardedProvider.network)]
	public void NetworkWhoseSettingsParseToNothingReportsItFailedToStart(string network)
	{
		StartAds(Settings(new MediationInfo(network) { settings = "null" }));
		Assert.True(Logged(network + " failed to start"));
	}

	[Fact]
	public void AdMobUnitsOfTheProjectSettingsServeBannerInterstitialAndRewardedVideo()
	{
		OBTAVELSettings.settings.android_provider_settings = new[] { "HIGHGAD_INTERSTITIAL", "MIDGAD_BANNER", "LOWGAD_INTERSTITIAL", "GAD_REWARDED" }
			.Select(p => new OBTAVELSettingsData.ProviderSettings { param = p, value = "unit-" + p }).ToArray();
		var data = ScriptableObject.CreateInstance<AdsSettingsData>();
		typeof(AdsSettingsData).GetMethod("OverwriteFromOBTAVELSettings", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(data, new object[] { RuntimePlatform.Android });
		StartAds(data);
		Assert.Equal(new[] { "AdMob High", "AdMob Low" }, AdsInterop.manager.GetStatus(AdType.Interstitial).Select(s => s.GetIdentifier()));
		ManagerGoogle.ShowSmallBanner(false, OBTAVEL.ADS.AdPosition.None);
		Assert.Equal("AdMob Mid", LastShown(AdType.Banner));
		AssertServes("AdMob High", "AdMobRewarded");
	}

	[Fact]
	public void HouseAdsStartButServeNothingSoTheNextNetworkShows()
	{
		StartAds(Settings(MediationInfo.CreateOBTAVELTargetLow(), new MediationInfo(AdNetwork.Admob)));
		Assert.True(Logged("OBTAVELTarget Low started"));
		Assert.True(ManagerGoogle.ShowInterstitial(false, false));
		Assert.Equal("AdMob", LastShown(AdType.Interstitial));
	}

	[Fact]
	public void AppLovinEventStringsReachTheCallbacksOfTheirTypeAndZone()
	{
		StartAds(Settings(new MediationInfo(AdNetwork.Applovin) { settings = "{\"SDK_KEY\":\"key\",\"banner_zoneID\":\"b\",\"inter_zoneID\":\"i\",\"reward_zoneID\":\"r\"}" }));
		var listener = GameObject.Find("[Applovin]EventLisntener");
		foreach (var e in new[] { "CLICKEDBANNER|b", "DISPLAYEDINTER|i", "HIDDENINTER|i", "DISPLAYEDREWARDED|r", "REWARDAPPROVED|r", "CLICKEDREWARDED|i", "LOADREWARDEDFAILED|r" })
			listener.SendMessage("onAppLovinEventReceived", e);
		Engine.Run(0.5f);
		Assert.True(Logged("ad=Banner action=Click"));
		Assert.True(Logged("ad=Interstitial action=Shown"));
		Assert.True(Logged("ad=Interstitial action=Closed"));
		Assert.True(Logged("ad=Rewarded action=Shown"));
		Assert.True(Logged("ad=Rewarded action=Reward"));
		Assert.False(Logged("ad=Rewarded action=Click"));
		Assert.Equal(AdStatus.FiledToLoad, AdsInterop.manager.GetStatus(AdType.Rewarded)[0].status);
	}

	[Fact]
	public void ConsentAndTheChildFlagReachTheNetworks()
	{
		StartAds(Settings(new MediationInfo(AdNetwork.Admob), new MediationInfo(AdNetwork.InMobi), new MediationInfo(AdNetwork.Chartboost)));
		Assert.True(InMobiPlugin.Consent);
		AdsInterop.manager.SetConsent(false);
		Assert.False(InMobiPlugin.Consent);
		Assert.Equal(CBPIDataUseConsent.NoBehavioral, Chartboost.PIDataUseConsent);
		Assert.True(ManagerGoogle.ShowInterstitial(false, false));
		Engine.Run(1f);
		Assert.Equal("1", AdRequest.Last.Extras["npa"]);
		Assert.True(AdRequest.Last.TagForChildDirectedTreatment);
	}

	[Fact]
	public void OffAndroidTheAudienceNetworkUtilityBridgeIsTheBaseOne()
	{
		var bridge = typeof(IAdsManager).Assembly.GetType("AudienceNetwork.Utility.AdUtilityBridge");
		Assert.Equal(bridge, bridge.GetField("Instance").GetValue(null).GetType());
	}
}
