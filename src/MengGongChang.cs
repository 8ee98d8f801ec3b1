/*
 * Drives the MGC Android ad channel with the same pattern: every native call through
 * CytarenSdk.UnityJo is gated on Android, ads being enabled and the current SDK type being MGC.
 * Unlike the other channel, interstitials have no minimum interval. Timed full videos need a gap
 * of only 30 seconds, measured in unscaled time.
 */
using System;
using UnityEngine;

public class MengGongChang
{
    // 猛虎跳跳 1==被点击屏蔽状态
    public static int mgcAdType = -1;

    public static string serviceId = null;
    public static bool isShowGameAd = true;

    public static void getServiceId()
    {
        if (Application.platform != RuntimePlatform.Android || CytarenSdk.IsNoAds || CytarenSdk.Instance.CurrentSdkType != AdSdkType.MGC)
        {
            return;
        }
        // serviceId keeps its previous value, null at startup, whenever the gate returns early.
        serviceId = CytarenSdk.UnityJo.CallStatic<string>("getServiceId");
    }

    static float last_interstitial_time = -60;

    static float last_inter_fullVideo_time = 0;

    static int fullScreenLimitTime
    {
        get
        {
            return 30;
        }
    }

    public static void ShowInter()
    {
        CytarenSdk.LogD("Interstitial(MGC)");
        CytarenSdk.SimAdsStatus("Interstitial"); // MGC、ERSANSAN

        // The quit check comes before the platform gate, so a false isShowGameAd quits the app
        // even outside Android.
        if (!isShowGameAd)
        {
            Application.Quit();
            return;
        }

        if (Application.platform != RuntimePlatform.Android || CytarenSdk.IsNoAds || CytarenSdk.Instance.CurrentSdkType != AdSdkType.MGC)
        {
            return;
        }

        CytarenSdk.UnityJo.CallStatic("showInterstitialAd");
    }

    /// <summary>
    /// Every call shows an interstitial immediately, because no timestamp is checked here.
    /// </summary>
    public static void ShowInterstitial()
    {
        ShowInter();
    }

    public static void PlayFullVideo()
    {
        CytarenSdk.LogD("PlayFullVideo(MGC)");
        CytarenSdk.SimAdsStatus("FullVideo"); // MGC、ERSANSAN

        if (!isShowGameAd)
        {
            Application.Quit();
            return;
        }

        if (Application.platform != RuntimePlatform.Android || CytarenSdk.IsNoAds || CytarenSdk.Instance.CurrentSdkType != AdSdkType.MGC)
        {
            return;
        }

        CytarenSdk.UnityJo.CallStatic("playFullVideo");
    }

    /// <summary>
    /// This timestamp starts at 0, so no timed full video passes until more than 30 s of unscaled
    /// time have elapsed. Example: the last video at 40 s means the next one plays only after 70 s.
    /// </summary>
    static float last_fullVideo_time = 0;
    public static void PlayFullVideoTime()
    {
        if (CytarenSdk.Instance.CurrentSdkType == AdSdkType.MGC || CytarenSdk.Instance.TEST_MGC)
        {
            if (UnityEngine.Time.unscaledTime - last_fullVideo_time > fullScreenLimitTime)
            {
                CytarenSdk.LogD("PlayFullVideoTime(MGC)");
                CytarenSdk.SimAdsStatus("FullVideo"); // MGC、ERSANSAN

                // The timestamp is set before PlayFullVideo, so a call refused by the gate still
                // uses up the 30-second slot. TEST_MGC lets this timing run when another channel
                // is current.
                last_fullVideo_time = UnityEngine.Time.unscaledTime;

                PlayFullVideo();
            }
        }
    }

    private static void PlayRewardVideo()
    {
        if (Application.platform != RuntimePlatform.Android || CytarenSdk.IsNoAds || CytarenSdk.Instance.CurrentSdkType != AdSdkType.MGC)
        {
            return;
        }
        // This check comes after the gate, so the quit only happens on Android while MGC is
        // current.
        if (!isShowGameAd)
        {
            Application.Quit();
            return;
        }

        CytarenSdk.UnityJo.CallStatic("playVideo");
    }

    public static void PlayVideo(Action _delegateEvent)
    {
        if (Application.platform != RuntimePlatform.Android || CytarenSdk.IsNoAds || CytarenSdk.Instance.CurrentSdkType != AdSdkType.MGC)
        {
            return;
        }

        // The callback is replaced only when the gate passes, so calls refused by the gate leave
        // the previous callback stored.
        CytarenSdk.videoComplete = _delegateEvent;
        PlayRewardVideo();
    }
}
