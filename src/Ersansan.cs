/*
 * Drives one Android ad channel for interstitials, full-screen videos and rewarded videos by
 * making static calls through CytarenSdk.UnityJo. Nearly every entry point checks the same gate:
 * the platform must be Android, ads must not be disabled, and the current SDK type must be
 * ERSANSAN. When the gate fails, the method returns without showing anything, and several methods
 * quit the app when isShowGameAd is false. Minimum gaps between ads are kept as static timestamps
 * on Time.unscaledTime, so setting timeScale to zero does not pause them.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;

public class Ersansan
{
    // 二三三/猛虎跳跳： 1==二三三被点击屏蔽状态  3==测试量中  4==测试量满  其他==无效
    public static int ersansanAdType=-1;
    /// <summary>
    /// Only the values 3 and 4 are read here, and IsPingCeOver is one of the two conditions for
    /// CheckShowInterSanfenZhong.
    /// </summary>
    public static bool IsPingCeZhong { get { return ersansanAdType == 3; } }
    public static bool IsPingCeOver { get { return ersansanAdType == 4; } }

    public static bool isShowGameAd = true;
    public static string serviceId = null;
	
	/// <summary>
	/// CheckShowInterSanfenZhong returns at once unless this flag is true and IsPingCeOver also
	/// holds.
	/// </summary>
	public static bool requireThreeMinutes = false;
    
    public static void getServiceId()
    {
        if (Application.platform != RuntimePlatform.Android || CytarenSdk.IsNoAds || CytarenSdk.Instance.CurrentSdkType != AdSdkType.ERSANSAN)
        {
            return;
        }
		
        // serviceId keeps its previous value, null at startup, whenever the gate returns early.
        serviceId = CytarenSdk.UnityJo.CallStatic<string>("getServiceId");
    }

    /// <summary>
    /// ShowInterstitial and PlayFullVideoTime share this timestamp, so a full video from either one
    /// restarts the 90-second gap for both. Because it starts at 0, no full video can pass until
    /// unscaled time exceeds 90 seconds.
    /// </summary>
    static float last_fullVideo_time = 0;
    private static void PlayFullVideo()
	{
        CytarenSdk.LogD("PlayFullVideo(233)");
        // The log and status run before any check, so they are reported even off Android or with
        // ads disabled.
        CytarenSdk.SimAdsStatus("FullVideo"); // MGC、ERSANSAN

        // This check comes before the platform gate, so a false isShowGameAd quits the app even
        // outside Android.
        if (!isShowGameAd)
        {
            Application.Quit();
            return;
        }

        if (Application.platform != RuntimePlatform.Android || CytarenSdk.IsNoAds || CytarenSdk.Instance.CurrentSdkType != AdSdkType.ERSANSAN)
        {
            return;
        }
		
		CytarenSdk.UnityJo.CallStatic("playFullVideo");
    }

    private static void PlayRewardVideo()
	{
        if (Application.platform != RuntimePlatform.Android || CytarenSdk.IsNoAds || CytarenSdk.Instance.CurrentSdkType != AdSdkType.ERSANSAN)
        {
            return;
        }
        // Here the quit comes after the gate, so it only happens on Android while this channel is
        // active.
        if (!isShowGameAd)
        {
            Application.Quit();
            return;
        }
		
		CytarenSdk.UnityJo.CallStatic("playVideo");
    }

    public static void PlayVideo(Action _delegateEvent)
    {
        if (Application.platform != RuntimePlatform.Android || CytarenSdk.IsNoAds || CytarenSdk.Instance.CurrentSdkType != AdSdkType.ERSANSAN)
        {
            return;
        }

        // The callback is stored before the video starts, and PlayVideoTime stores null in the
        // same field.
        CytarenSdk.videoComplete = _delegateEvent;
        PlayRewardVideo();
    }
	
	static float last_reward_video_time = 0;
	//视频每隔几分钟播放
    public static void PlayVideoTime()
    {
        // A stored time of 0 counts as never played, so the first call always passes. Example:
        // last play at 100 s and now 250 s gives 150 < 180, so the call is skipped.
        if (UnityEngine.Time.unscaledTime - last_reward_video_time < 180 && last_reward_video_time != 0)
        {
            return;
        }

        // The timestamp is updated before the gate, so a call refused by the gate still starts the
        // 180-second wait.
        last_reward_video_time = UnityEngine.Time.unscaledTime;

        if (Application.platform != RuntimePlatform.Android || CytarenSdk.IsNoAds || CytarenSdk.Instance.CurrentSdkType != AdSdkType.ERSANSAN)
        {
            return;
        }

        CytarenSdk.videoComplete = null;
        PlayRewardVideo();
    }

    static float last_inter_fullVideo_time = 0;

    /// <summary>
    /// Starting at -60 lets the first interstitial through at any unscaled time above 0. For
    /// example, at 5 s the gap is 5 + 60 = 65, which is greater than 60.
    /// </summary>
    static float last_interstitial_time = -60;
    static int interLimitTime
    {
        get
        {
            return 60;
        }
    }

    static int fullScreenLimitTime
    {
        get
        {
            return 90;
        }
    }

    public static void ShowInter()
    {
        CytarenSdk.LogD("Interstitial(233)");
        CytarenSdk.SimAdsStatus("Interstitial"); // MGC、ERSANSAN

        if (!isShowGameAd)
        {
            Application.Quit();
            return;
        }

        if (Application.platform != RuntimePlatform.Android || CytarenSdk.IsNoAds || CytarenSdk.Instance.CurrentSdkType != AdSdkType.ERSANSAN)
        {
            return;
        }

        CytarenSdk.UnityJo.CallStatic("showInterstitialAd");
    }

    /// <summary>
    /// A full video has priority and plays once more than 90 s have passed; otherwise an
    /// interstitial plays once more than 60 s have passed. Example: a full video at 100 s, then a
    /// call at 170 s shows an interstitial, and a call at 195 s shows another full video. The
    /// timestamps are set even when the gate refuses the call.
    /// </summary>
    public static void ShowInterstitial()
    {
        if (UnityEngine.Time.unscaledTime - last_fullVideo_time > fullScreenLimitTime)
        {
            PlayFullVideo();
            last_fullVideo_time = UnityEngine.Time.unscaledTime;
            return;
        }

        if (UnityEngine.Time.unscaledTime - last_interstitial_time > interLimitTime)
        {
            ShowInter();
            last_interstitial_time = UnityEngine.Time.unscaledTime;
            return;
        }
    }

    public static void PlayFullVideoTime()
    {
        // TEST_ERSANSAN lets the timing and status reporting run when another channel is current,
        // but the inner gate still blocks the native call.
        if (CytarenSdk.Instance.CurrentSdkType == AdSdkType.ERSANSAN || CytarenSdk.Instance.TEST_ERSANSAN)
        {
            if (UnityEngine.Time.unscaledTime - last_fullVideo_time > fullScreenLimitTime)
            {
                CytarenSdk.LogD("PlayFullVideoTime(233)");
                CytarenSdk.SimAdsStatus("FullVideo"); // MGC、ERSANSAN

                last_fullVideo_time = UnityEngine.Time.unscaledTime;

                if (Application.platform != RuntimePlatform.Android || CytarenSdk.IsNoAds || CytarenSdk.Instance.CurrentSdkType != AdSdkType.ERSANSAN)
                {
                    return;
                }

                CytarenSdk.UnityJo.CallStatic("playFullVideo");
            }
        }
    }

    public static void CheckShowInterSanfenZhong()
    {
		if (!requireThreeMinutes)
		{
			return;
		}
        if (!IsPingCeOver)
        {
            return;
        }

        int limitTime = 180;

        // This gap has its own timestamp, which starts at 0, so nothing plays in the first 180 s.
        // The call goes through PlayFullVideo and leaves last_fullVideo_time unchanged.
        if (UnityEngine.Time.unscaledTime - last_inter_fullVideo_time < limitTime)
        {
            return;
        }
        last_inter_fullVideo_time = UnityEngine.Time.unscaledTime;

        PlayFullVideo();
    }
}
