// Stands in for the AppLovin SDK's legacy static API: it loads at once and reports every event as the native side does, a message "EVENT|zone" sent to the listener object named by SetUnityAdListener; a shown ad is displayed, then hidden (a rewarded one also approved).
using System.Collections.Generic;
using UnityEngine;

public static class AppLovin
{
	static string listener_name;
	static string shown_banner_zone;
	static readonly HashSet<string> interstitials = new HashSet<string>();
	static readonly HashSet<string> rewarded = new HashSet<string>();

	/// The user consent last given, "true" or "false"; null before any.
	public static string HasUserConsent { get; private set; }

	static void Send(string ev, string zone)
	{
		var go = listener_name == null ? null : GameObject.Find(listener_name);
		if (go != null) go.SendMessage("onAppLovinEventReceived", ev + "|" + zone);
	}

	public static void SetUnityAdListener(string gameObjectName) { listener_name = gameObjectName; }
	public static void SetSdkKey(string sdkKey) { }
	public static void InitializeSdk() { }
	public static void SetTestAdsEnabled(string enabled) { }
	public static void SetVerboseLoggingOn(string enabled) { }
	public static void SetHasUserConsent(string hasUserConsent) { HasUserConsent = hasUserConsent; }

	public static void SetAdPosition(float x, float y) { }
	public static void LoadAd(string zoneId) { Send("LOADEDBANNER", zoneId); }

	public static void ShowAd(string zoneId)
	{
		shown_banner_zone = zoneId;
		Send("DISPLAYEDBANNER", zoneId);
	}

	public static void HideAd()
	{
		if (shown_banner_zone == null) return;
		Send("HIDDENBANNER", shown_banner_zone);
		shown_banner_zone = null;
	}

	public static void PreloadInterstitial(string zoneId)
	{
		interstitials.Add(zoneId);
		Send("LOADEDINTER", zoneId);
	}

	public static bool HasPreloadedInterstitial(string zoneId) { return interstitials.Contains(zoneId); }

	public static void ShowInterstitial() { }

	public static void ShowInterstitialForZoneId(string zoneId)
	{
		if (!interstitials.Remove(zoneId)) return;
		Send("DISPLAYEDINTER", zoneId);
		Send("HIDDENINTER", zoneId);
	}

	public static void LoadRewardedInterstitial(string zoneId)
	{
		rewarded.Add(zoneId);
		Send("LOADEDREWARDED", zoneId);
	}

	public static bool IsIncentInterstitialReady(string zoneId) { return rewarded.Contains(zoneId); }

	public static void ShowRewardedInterstitialForZoneId(string zoneId)
	{
		if (!rewarded.Remove(zoneId)) return;
		Send("DISPLAYEDREWARDED", zoneId);
		Send("REWARDAPPROVED", zoneId);
		Send("HIDDENREWARDED", zoneId);
	}
}
