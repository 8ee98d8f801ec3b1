/*
 * Wraps an Android ad and analytics bridge as one persistent singleton component that forwards
 * calls to static methods on the current Unity activity. Awake runs a fixed order: read the no-ads
 * flag and sdk type from the Java side, fetch the predefined package name and signature hash,
 * check them against the installed app, then ask a server whether ads are enabled and start
 * analytics. Every native call is skipped off Android or when isNoAds is set. Interstitial and
 * video requests are routed to the Ersansan or MengGongChang helpers for those sdk types; other
 * types go straight to the activity. Update and OnGUI drive periodic reloads and the simulated-ad
 * hooks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CytarenSdk : MonoBehaviour {

    #region activity
    #region activity_data
    /// <summary>
    /// Set once by InitAndroidJava on Android; off Android it stays null unless assigned elsewhere,
    /// which is why almost every method checks the platform before touching UnityJo.
    /// </summary>
    public static AndroidJavaClass UnityJc;
    public static AndroidJavaObject UnityJo;

    [Header("Editor模式下测试233广告，打包不能勾上")]
    public bool TEST_ERSANSAN = false;

    [Header("Editor模式下测试MGC广告，打包不能勾上")]
    public bool TEST_MGC = false;

    public LoadingVideoAdsProcess loadingAdPref;

    /// <summary>
    /// Static and read by the static video helpers; once true, every ad method returns early and
    /// PlayVideo grants the reward without showing anything.
    /// </summary>
    private static bool isNoAds = false;
    private string appId = "你的appId ，可以用他Demo里面的";
    private string adsId = "你的adsID，可以用他Demo里面的";

    private string secret_id;
    private AdSdkType sdkType;
    private string packageName;
    private string sha1;
    private string analysisId = null;

    /// <summary>
    /// Holds the caller's reward callback only for the default video path; WatchVideoSuccess takes
    /// it and clears it, so each stored callback runs at most once.
    /// </summary>
    public static Action videoComplete;//激励视频完成后回调函数
    [Header("广告Debug信息")]
    public bool DEBUG_LOG = true;
    /// <summary>
    /// Static, so the 60-second reload throttle in IsVideoReady is shared by any instance and
    /// survives scene loads.
    /// </summary>
    private static float last_video_load_time = 0f;
    /// <summary>
    /// Starts at 0, so UpdateLoadAds first reloads after 70 seconds of Time.time have passed.
    /// </summary>
    private static float last_update_load_ad;
    /// <summary>
    /// Minimum gap in seconds between interstitials shown through ShowInterstitialTime; with 180, a
    /// show at t=181 blocks the next until t&gt;361.
    /// </summary>
    private int ad_duration = 180;
    private float last_interstitial_time = 0f;

    private GameObject yinsiObj;
    private bool isSimBigNativeLoaded;
    private static Dictionary<string, bool> simAdsStatus;

    private static CytarenSdk _instance;
    public static bool IsNoAds
    {
        get
        {
            return isNoAds;
        }
    }

    public static CytarenSdk Instance { get { return _instance; } }

    #endregion

    #region   Awake Start OnGUI OnDisable other
    /// <summary>
    /// Singleton setup: a second copy destroys its own GameObject, so only the first instance
    /// initialises. The calls below depend on their order: CheckGameLegal compares against the
    /// packageName and sha1 that Init fills, and the server query and analytics start only when ads
    /// are enabled.
    /// </summary>
    private void Awake()
    {
        gameObject.name = "CytarenSdk";
        if (_instance != null)
        {
            Destroy(this.gameObject);
        }
        else
        {
            _instance = this;
            DontDestroyOnLoad(this);
            Init();
            ShowZhongGao();
            CheckGameLegal();
            if (IsNoAds == false)
            {
                StartCoroutine(GetAdType());
                InitAnalysis();
            }
        }


    }

    /// <summary>
    /// InitAndroidJava must run first because the other steps call UnityJo; GetNoAds must come
    /// before the rest, since each of them returns early when isNoAds is set; GetSdkType must
    /// precede getRequireThreeMinutes, which reads CurrentSdkType.
    /// </summary>
    void Init()
    {
        InitAndroidJava();

        GetNoAds();
        GetSdkType();
        packageName = getPredefinedPackageName();
        sha1 = getPredefinedSha1();
        Ersansan.getServiceId();
        MengGongChang.getServiceId();
        getRequireThreeMinutes();
    }

    void ShowZhongGao()
    {
    }

    /// <summary>
    /// Asks the server whether ads are enabled for this service id and app version. The body is
    /// parsed as an int: "99" turns off isShowGameAd and is stored as the ad type, text that is not
    /// a number is stored as -1, and a failed request leaves both values unchanged.
    /// </summary>
    System.Collections.IEnumerator GetAdType()
    {
        if (CurrentSdkType == AdSdkType.ERSANSAN)
        {
            // With an empty service id the URL would be malformed, so the coroutine logs and ends
            // without querying.
            if (Ersansan.serviceId == string.Empty)
            {
                Debug.LogError("Ersansan.serviceId==null");
                yield break;
            }

            WWW www = new WWW("http://203.0.113.10:8081/game/getAdEnable/" + Ersansan.serviceId + "/" + Application.version);
            yield return www;
            if (www.isDone && string.IsNullOrEmpty(www.error))
            {
                int tempType = -1;
                if (!int.TryParse(www.text, out tempType))
                {
                    tempType = -1;
                }
                Debug.Log("fuwuqi_id = " + Ersansan.serviceId + "==,,,www.text==" + www.text);
                if (tempType == 99)
                {
                    Ersansan.isShowGameAd = false;
                }
                Ersansan.ersansanAdType = tempType;
            }
        }
        // This second block runs only for the other sdk type, so at most one of the two requests
        // is made per launch.
        if (CurrentSdkType == AdSdkType.MGC)
        {
            if (MengGongChang.serviceId == string.Empty)
            {
                Debug.LogError("MengGongChang.serviceId==null");
                yield break;
            }
            WWW www = new WWW("http://203.0.113.10:8081/game/getAdEnable/" + MengGongChang.serviceId + "/" + Application.version);
            yield return www;
            if (www.isDone && string.IsNullOrEmpty(www.error))
            {
                int tempType = -1;
                if (!int.TryParse(www.text, out tempType))
                {
                    tempType = -1;
                }
                Debug.Log("fuwuqi_id = " + MengGongChang.serviceId + "==,,,www.text==" + www.text);
                if (tempType == 99)
                {
                    MengGongChang.isShowGameAd = false;
                }
                MengGongChang.mgcAdType = tempType;
            }
        }
    }

    /// <summary>
    /// Asks the native side to show its privacy content; it does nothing in the Editor or in no-ads
    /// builds.
    /// </summary>
    public void ShowYinSiContents()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (isNoAds)
        {
            return;
        }
        UnityJo.CallStatic("showPrivacyInGame");
    }

    private void Start()
    {
        // Started from Start instead of Awake so the first loads wait 2.5 seconds after
        // initialisation.
        StartCoroutine(InitAllAd());
    }


    private void InitAndroidJava()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        UnityJc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        UnityJo = UnityJc.GetStatic<AndroidJavaObject>("currentActivity");
        Debug.Log("UnityJc==" + UnityJc + ",,UnityJo===" + UnityJo);
    }

    /// <summary>
    /// If the native call throws, for instance because UnityJo was never set as happens off
    /// Android, the catch turns ads off instead of letting the exception stop Init.
    /// </summary>
    private void GetNoAds()
    {
        try
        {
            isNoAds = UnityJo.CallStatic<bool>("isNoAds");
        }
        catch (Exception e)
        {
            Debug.Log(e.StackTrace);
            Debug.Log("catched a exception !!! isNoAds=true");
            isNoAds = true;
        }
        finally
        {
            Debug.Log("isNoAds=" + isNoAds);
        }
    }

    /// <summary>
    /// Preloads a rewarded video and a big native ad once, after a short delay; UpdateLoadAds
    /// repeats the same loads later.
    /// </summary>
    System.Collections.IEnumerator InitAllAd()
    {
        yield return new WaitForSeconds(2.5f);
        LoadVideo();
        LoadBigNativeNormal();
    }

    public AdSdkType CurrentSdkType { get { return sdkType; } }

    #endregion

    #region   big native
    public void LoadBigNativeNormal()
    {
        LoadBigNative(-1, -1);
    }
    /// <summary>
    /// Width and height of -1 are passed unchanged to the native loadBigNativeAd. As written
    /// SimAdsStatus returns false, so both branches fall through to LogD before the platform and
    /// no-ads checks.
    /// </summary>
    void LoadBigNative(int _widht, int _height)
    {
        isSimBigNativeLoaded = true;
        if (SimAdsStatus("BigNativeTop"))
        {
            Debug.LogError("LoadBigNative");
            SimAdsStatus("BigNativeTop", false);
        }
        else if (SimAdsStatus("BigNativeBottom"))
        {
            Debug.LogError("LoadBigNative");
            SimAdsStatus("BigNativeBottom", false);
        }
        else { LogD("LoadBigNative"); }
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        if (isNoAds)
        {
            return;
        }
        object[] objs = new object[] { _widht, _height };
        UnityJo.CallStatic("loadBigNativeAd", objs);
    }
    /// <summary>
    /// Offset 0 selects the top slot and any other value the bottom. Off Android IsBigNativeAdReady
    /// returns false, so the call always takes the else branch, which logs and starts a reload
    /// instead of showing.
    /// </summary>
    void ShowBigNative(int _offset)
    {
        if (IsBigNativeAdReady())
        {
            string activeAd = "BigNative" + (_offset == 0 ? "Top" : "Bottom");
            LogD("Show" + activeAd);
            CloseAllConflictAds(activeAd);
            SimAdsStatus(activeAd, true);
            isSimBigNativeLoaded = false;
            if (Application.platform != RuntimePlatform.Android)
            {
                return;
            }
            if (isNoAds)
            {
                return;
            }
            // For the MGC sdk type, once the server has turned isShowGameAd off, a request to show
            // this ad quits the application instead.
            if (CurrentSdkType == AdSdkType.MGC && !MengGongChang.isShowGameAd)
            {
                Application.Quit();
                return;
            }
            object[] objs = new object[] { _offset };
            UnityJo.CallStatic("showBigNativeAd", objs);
        }
        else
        {
            Debug.LogError("ShowBigNative Failed ! You need LoadBigNative first !");
            LoadBigNativeNormal();
        }
    }
    /// <summary>
    /// An empty tag is passed to CloseAllConflictAds for a close, unlike the show paths, which pass
    /// the ad being shown.
    /// </summary>
    public void CloseBigNative()
    {
        LogD("CloseBigNative");
        CloseAllConflictAds(string.Empty);
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (isNoAds)
        {
            return;
        }
        object[] objs = new object[] { };
        UnityJo.CallStatic("closeBigNativeAd", objs);
    }
    public void ShowBigNativeTop()
    {
        ShowBigNative(0);
    }
    public void ShowBigNativeBottom()
    {
        ShowBigNative(1);
    }
    /// <summary>
    /// The native side answers with an int, and any positive value counts as ready.
    /// </summary>
    public bool IsBigNativeAdReady()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return false;
        }
        if (isNoAds)
        {
            return false;
        }
        object[] objs = new object[] { };
        int ireadyInt = UnityJo.CallStatic<int>("isBigNativeAdReady", objs);
        if (ireadyInt > 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Sends loadBigNativeAd with no arguments, unlike LoadBigNative, which passes width and
    /// height.
    /// </summary>
    void LoadStreamBigNative()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (isNoAds)
        {
            return;
        }
        object[] objs = new object[] { };
        UnityJo.CallStatic("loadBigNativeAd", objs);
    }
    void ShowStreamBigNativeTop()
    {
        ShowStreamBigNative(0, 0);
    }
    void ShowStreamBigNativeBottom()
    {
        ShowStreamBigNative(0, 2);
    }
    /// <summary>
    /// The native call gets a size and an offset; the stream variants above use offset 0 for top
    /// and 2 for bottom, unlike ShowBigNative's 0 and 1.
    /// </summary>
    void ShowStreamBigNative(int _native_size, int _offset)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (isNoAds)
        {
            return;
        }
        object[] objs = new object[] { _native_size, _offset };
        UnityJo.CallStatic("showBigNativeAd", objs);
    }
    void CloseStreamBigNative()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (isNoAds)
        {
            return;
        }
        object[] objs = new object[] { };
        UnityJo.CallStatic("closeStreamBigNativeAd", objs);
    }
    #endregion

    #region   banner
    public void ShowBannerTop()
    {
        ShowBanner(0);
    }
    public void ShowBannerBottom()
    {
        ShowBanner(1);
    }
    /// <summary>
    /// The offset is sent as is to the native showBanner: 0 means top, 1 bottom.
    /// </summary>
    void ShowBanner(int _offset)
    {
        LogD("ShowBanner" + (_offset == 0 ? "Top" : "Bottom"));
        var activeAd = _offset == 0 ? "BannerTop" : "BannerBottom";
        CloseAllConflictAds(activeAd);
        SimAdsStatus(activeAd, true);
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (isNoAds)
        {
            return;
        }
        // Same rule as ShowBigNative: for the MGC sdk type with isShowGameAd off, the app quits
        // instead of showing the banner.
        if (CurrentSdkType == AdSdkType.MGC && !MengGongChang.isShowGameAd)
        {
            Application.Quit();
            return;
        }
        object[] objs = new object[] { _offset };
        UnityJo.CallStatic("showBanner", objs);
    }
    public void CloseBanner()
    {
        LogD("CloseBanner");
        CloseAllConflictAds(string.Empty);
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (isNoAds)
        {
            return;
        }
        object[] objs = new object[] { };
        UnityJo.CallStatic("closeBanner", objs);
    }

    #endregion
    #region   interstitial

    /// <summary>
    /// The test flags let the Editor route through the Ersansan or MengGongChang paths whatever
    /// CurrentSdkType is; for other sdk types the request goes to the activity's
    /// showInterstitialAd.
    /// </summary>
    public void ShowInterstitial()
    {
        if (CurrentSdkType == AdSdkType.ERSANSAN || TEST_ERSANSAN)
        {
            Ersansan.ShowInterstitial();
            return;
        }
        if (CurrentSdkType == AdSdkType.MGC || TEST_MGC)
        {
            MengGongChang.ShowInterstitial();
            return;
        }
        LogD("Interstitial");
        SimAdsStatus("Interstitial", true);
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (isNoAds)
        {
            return;
        }
        object[] objs = new object[] { };
        UnityJo.CallStatic("showInterstitialAd", objs);
    }

    /// <summary>
    /// Uses unscaled time, so the 180-second gap still counts down while Time.timeScale is 0.
    /// Unlike ShowInterstitial, it always goes to the activity and never to the Ersansan or
    /// MengGongChang helpers.
    /// </summary>
    public void ShowInterstitialTime()
    {
        // The timestamp is updated before the platform and no-ads checks, so a throttled attempt
        // in the Editor still starts a new gap.
        if (Time.unscaledTime - last_interstitial_time > ad_duration)
        {
            last_interstitial_time = Time.unscaledTime;
        }
        else
        {
            return;
        }
        LogD("Interstitial");
        SimAdsStatus("Interstitial", true);
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (isNoAds)
        {
            return;
        }
        object[] objs = new object[] { };
        UnityJo.CallStatic("showInterstitialAd", objs);
    }
    private void InitInterstitial()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (isNoAds)
        {
            return;
        }
        object[] objs = new object[] { };
        UnityJo.CallStatic("initInterAd", objs);
    }
    private void LoadInterstitial()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (isNoAds)
        {
            return;
        }
        object[] objs = new object[] { };
        UnityJo.CallStatic("loadInterstitialAd", objs);
    }

    #endregion

    #region   video

    /// <summary>
    /// Both full-video entry points are static and forward to the helper classes, which handle the
    /// sdk type themselves.
    /// </summary>
    public static void PlayFullVideo()
    {
        MengGongChang.PlayFullVideo();
    }
    public static void PlayFullVideoTime()
    {
        Ersansan.PlayFullVideoTime();
        MengGongChang.PlayFullVideoTime();
    }

    private void LoadVideo()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (isNoAds)
        {
            return;
        }
        UnityJo.CallStatic("loadVideo");
    }
    /// <summary>
    /// For one sdk type, when no video is ready, the request is passed to LoadingVideoAdsProcess
    /// instead of playing, with its second flag taken from the native isCn. In all other cases
    /// playVideo is called, and the reward comes back later through WatchVideoSuccess.
    /// </summary>
    private static void PlayRewardVideo()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (isNoAds)
        {
            return;
        }
        if (Instance.CurrentSdkType == AdSdkType.HUAWEI)
        {
            if (Instance.CheckVideo() == false)
            {
                if (UnityJo.CallStatic<bool>("isCn"))
                {
                    LoadingVideoAdsProcess.Instance.ProcessLoadingResult(true, true);
                }
                else
                {
                    LoadingVideoAdsProcess.Instance.ProcessLoadingResult(true, false);
                }
                return;
            }
        }
        Debug.Log("PlayRewardVideo========");
        UnityJo.CallStatic("playVideo");
    }

    /// <summary>
    /// No-ads builds run the reward callback at once, before the platform check, so the reward is
    /// granted in the Editor too. With ads enabled off Android it returns without calling back. The
    /// default branch stores the callback in videoComplete for WatchVideoSuccess.
    /// </summary>
    public static void PlayVideo(Action _delegateEvent)
    {
        if (isNoAds)
        {
            if (_delegateEvent != null)
            {
                _delegateEvent();
            }
            return;
        }

        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        switch (Instance.CurrentSdkType)
        {
            case AdSdkType.ERSANSAN:
                Ersansan.PlayVideo(_delegateEvent);
                break;
            case AdSdkType.MGC:
                MengGongChang.PlayVideo(_delegateEvent);
                break;
            default:
                videoComplete = _delegateEvent;
                PlayRewardVideo();
                break;
        }
    }

    /// <summary>
    /// The shared readiness query: true only on Android with ads on and a positive answer from
    /// isVideoReady.
    /// </summary>
    private bool CheckVideo()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return false;
        }
        if (isNoAds)
        {
            return false;
        }
        object[] objs = new object[] { };
        int ireadyInt = UnityJo.CallStatic<int>("isVideoReady", objs);
        if (ireadyInt > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// When no video is ready, a new load starts at most once every 60 seconds of Time.time, so
    /// polling this every frame does not send a load request every frame.
    /// </summary>
    public bool IsVideoReady()
    {

        if (CheckVideo())
        {
            return true;
        }

        if (Time.time - last_video_load_time > 60f)
        {
            last_video_load_time = Time.time;
            LoadVideo();
        }
        return false;
    }

    public bool IsInterAdReady()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return false;
        }
        if (isNoAds)
        {
            return false;
        }
        object[] objs = new object[] { };
        int ireadyInt = UnityJo.CallStatic<int>("isInterReady", objs);
        if (ireadyInt > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The callback is copied and videoComplete cleared before it runs. A second success event then
    /// finds nothing to run, and a callback that starts another video can store a new one safely.
    /// The analytics event records the callback's method name, and only when analytics was
    /// initialised.
    /// </summary>
    public void WatchVideoSuccess()
    {
        Debug.Log("WatchVideoSuccess event run222222222222222222");
        if (videoComplete != null)
        {
            Debug.Log("WatchVideoSuccess========");
            Action complete = videoComplete;
            videoComplete = null;
            complete();
            if (IsNoAds == false)
            {
                if (needAnalysis)
                {
                    if (complete.Method != null)
                    {
                        Umeng.Analytics.Event("kanshipin", complete.Method.Name);
                    }
                    else
                    {
                        Debug.Log("videoComplete.Method is null");
                    }
                }
            }
        }
    }
    #endregion

    #region other

    /// <summary>
    /// 跳转至三星休闲专题,只有OPPO有效
    /// </summary>
    public static void JumpLeisureSubject()
    {
        // Works only on Android, with ads on, an existing Instance and the OPPO sdk type; every
        // other case returns or logs an error.
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (isNoAds)
        {
            return;
        }
        if (Instance == null)
        {
            Debug.LogError("JumpLeisureSubject Failed ! Instance==null");
            return;
        }
        if (Instance.CurrentSdkType == AdSdkType.OPPO)
        {
            UnityJo.CallStatic("jumpLeisureSubject");
        }
        else
        {
            Debug.LogError("JumpLeisureSubject Failed !   CurrentSdkType==" + Instance.CurrentSdkType);
        }
    }

    /// <summary>
    /// With ads on, quitting is handed to the native quitGame; in no-ads builds a local
    /// confirmation dialog is shown instead.
    /// </summary>
    public void OnQuitGame()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        if (isNoAds == true)
        {
            NoAdQuit();
            return;
        }
        object[] objs = new object[] { };
        UnityJo.CallStatic("quitGame", objs);
    }

    /// <summary>
    /// The dialog is built inside runOnUiThread because Android dialogs must be created on the UI
    /// thread, not on Unity's thread.
    /// </summary>
    private void NoAdQuit()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        AndroidJavaClass jcActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject mContext = jcActivity.GetStatic<AndroidJavaObject>("currentActivity");
        mContext.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            AndroidJavaObject builder = new AndroidJavaObject("android.app.AlertDialog$Builder", mContext);
            builder.Call<AndroidJavaObject>("setTitle", "确认退出？");
            // The two proxy classes below implement the Java click listener interface; positive
            // ends the process and negative leaves the app running.
            builder.Call<AndroidJavaObject>("setPositiveButton", "确定", new AndroidDialogClickPositiveListener());//回调
            builder.Call<AndroidJavaObject>("setNegativeButton", "取消", new AndroidDialogClickNegativelistener());
            AndroidJavaObject myAlertDialog = builder.Call<AndroidJavaObject>("create");
            myAlertDialog.Call("show");
        }));


    }
    /// <summary>
    /// 确认退出
    /// </summary>
    private class AndroidDialogClickPositiveListener : AndroidJavaProxy
    {
        public AndroidDialogClickPositiveListener() : base("android.content.DialogInterface$OnClickListener") { }

        /// <summary>
        /// Calls java.lang.System.exit(0), which ends the whole process at once, with no further
        /// Unity shutdown code.
        /// </summary>
        public void onClick(AndroidJavaObject dialog, int which)
        {
            AndroidJavaClass systemc = new AndroidJavaClass("java.lang.System");
            systemc.CallStatic("exit", 0);
        }
    }
    /// <summary>
    /// 取消退出
    /// </summary>
    private class AndroidDialogClickNegativelistener : AndroidJavaProxy
    {
        public AndroidDialogClickNegativelistener() : base("android.content.DialogInterface$OnClickListener") { }

        /// <summary>
        /// Empty on purpose: the dialog closes on the button press and nothing else has to happen.
        /// </summary>
        public void onClick(AndroidJavaObject dialog, int which)
        {

        }
    }

    /// <summary>
    /// Off Android or in no-ads builds it returns an empty string without asking the native side.
    /// </summary>
    public string GetMetaValue(string _meta_tag)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return string.Empty;
        }
        if (isNoAds)
        {
            return string.Empty;
        }

        object[] objs = new object[] { _meta_tag };
        return UnityJo.CallStatic<string>("getMetaValue", objs);
    }

    /// <summary>
    /// In no-ads builds the native getSdkType may fail, so a failure falls back to the SDK_TYPE
    /// manifest meta-data. With ads on it is called directly. Enum.Parse needs the string to match
    /// an AdSdkType name exactly, and off Android sdkType keeps its default value.
    /// </summary>
    private void GetSdkType()
    {

        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        string res;
        if (isNoAds)
        {
            try
            {
                res = UnityJo.CallStatic<string>("getSdkType");
            }
            catch (Exception e)
            {
                Debug.Log("try getSdkType Failed");
                Debug.Log(e);
                res = getMetaDataInCurrentActivity("SDK_TYPE");
            }
        }
        else
        {
            res = UnityJo.CallStatic<string>("getSdkType");
        }
        sdkType = (AdSdkType)Enum.Parse(typeof(AdSdkType), res);
    }

    /// <summary>
    /// Reads application meta-data through the PackageManager with the GET_META_DATA flag; if there
    /// is no application info or meta-data bundle it returns an empty string.
    /// </summary>
    private string getMetaDataInCurrentActivity(string metaName)
    {
        AndroidJavaClass unityAcitivityActtivityClazz = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityAcitivityActtivityClazz.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaClass pkgManagerClass = new AndroidJavaClass("android.content.pm.PackageManager");
        AndroidJavaObject pkgMgr = currentActivity.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject appInfo = pkgMgr.Call<AndroidJavaObject>("getApplicationInfo", currentActivity.Call<string>("getPackageName"), pkgManagerClass.GetStatic<int>("GET_META_DATA"));
        if (appInfo != null)
        {
            AndroidJavaObject bundle_meta_data = appInfo.Get<AndroidJavaObject>("metaData");
            if (bundle_meta_data != null)
            {
                return bundle_meta_data.Call<string>("get", metaName);
            }
        }
        return string.Empty;
    }

    private string GetAnalysis()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return string.Empty;
        }
        if (isNoAds)
        {
            return string.Empty;
        }

        return UnityJo.CallStatic<string>("getAnalysis");
    }

    private string getPredefinedPackageName()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return string.Empty;
        }
        if (isNoAds)
        {
            return string.Empty;
        }
        return UnityJo.CallStatic<string>("getPredefinedPackageName");
    }
    /// <summary>
    /// The native value is passed through Sha1Utils.decode before use; CheckGameLegal compares the
    /// result with the installed app's signature hash.
    /// </summary>
    private string getPredefinedSha1()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return string.Empty;
        }
        if (isNoAds)
        {
            return string.Empty;
        }
        string res = UnityJo.CallStatic<string>("getPredefinedBluepr");
        return Sha1Utils.decode(res);
    }

    /// <summary>
    /// Only the ERSANSAN sdk type reads this flag, and it is stored on Ersansan for its own use.
    /// </summary>
    private void getRequireThreeMinutes()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (isNoAds)
        {
            return;
        }

        if (CurrentSdkType != AdSdkType.ERSANSAN)
        {
            return;
        }
        Ersansan.requireThreeMinutes = UnityJo.CallStatic<bool>("requireThreeMinutes");
    }
    /// <summary>
    /// Off Android it does nothing. The toast is created on the UI thread, and the duration
    /// argument 1 is Android's long toast length.
    /// </summary>
    public static void showToast(string msg){
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        AndroidJavaClass jcActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject mContext = jcActivity.GetStatic<AndroidJavaObject>("currentActivity");
        mContext.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            using (AndroidJavaClass jcToast = new AndroidJavaClass("android.widget.Toast"))
            {
                AndroidJavaObject toast = jcToast.CallStatic<AndroidJavaObject>("makeText", mContext, msg, 1);
                toast.Call("show");
            }
        }));
    }

    /// <summary>
    /// Vibrates only on Android with ads on and the ERSANSAN sdk type; the duration in milliseconds
    /// goes to Vibrator.vibrate, and devices without a vibrator are skipped.
    /// </summary>
    public void PlayVibrate(long _dur)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (IsNoAds)
        {
            return;
        }
        if (Instance.CurrentSdkType != AdSdkType.ERSANSAN)
        {
            return;
        }
        AndroidJavaClass jcActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject mContext = jcActivity.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaClass jClass = new AndroidJavaClass("android.os.Vibrator");
        string VIBRATOR_SERVICE = new AndroidJavaClass("android.content.Context").GetStatic<string>("VIBRATOR_SERVICE");
        AndroidJavaObject jObj_Vibrator = mContext.Call<AndroidJavaObject>("getSystemService", VIBRATOR_SERVICE);
        bool hasVibrator = jObj_Vibrator.Call<bool>("hasVibrator");
        if (hasVibrator)
        {
            jObj_Vibrator.Call("vibrate", _dur);
        }
    }

    /// <summary>
    /// Unlike PlayVibrate, it has no sdk-type or no-ads check, so it runs cancel on any Android
    /// device that returns a vibrator service.
    /// </summary>
    public void StopVibrate()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        AndroidJavaClass jcActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject mContext = jcActivity.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaClass jClass = new AndroidJavaClass("android.os.Vibrator");
        AndroidJavaObject jObj_Vibrator = mContext.Call<AndroidJavaObject>("getSystemService", "vibrator");
        if (jObj_Vibrator != null)
        {
            jObj_Vibrator.Call("cancel");
        }
    }
    #endregion

    /// <summary>
    /// Runs every frame; the throttles inside the called methods decide how often anything actually
    /// happens.
    /// </summary>
    private void Update()
    {
        UpdateLoadAds();
        Ersansan.CheckShowInterSanfenZhong();
    }

    /// <summary>
    /// Every 70 seconds of Time.time it reloads interstitial, video and big native ads. Because
    /// Time.time is scaled, the timer stops while Time.timeScale is 0.
    /// </summary>
    private void UpdateLoadAds()
    {

        if (Time.time - last_update_load_ad > 70f)
        {
            last_update_load_ad = Time.time;
            LoadInterstitial();
            LoadVideo();
            LoadBigNativeNormal();
            Debug.Log("last_update_load_ad====" + last_update_load_ad);
        }
    }
    #endregion
    private void TestSuc()
    {
        Debug.Log("watch video TestSuc=====================");
    }

    /// <summary>
    /// Quits the app when the installed package name or signature hash differs from the predefined
    /// values read in Init. It therefore needs Init to have run first, and it is skipped off
    /// Android and in no-ads builds.
    /// </summary>
    private void CheckGameLegal()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (isNoAds)
        {
            return;
        }
        AndroidJavaClass jcActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject mContext = jcActivity.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass jcPackageManager = new AndroidJavaClass("android.content.pm.PackageManager");
        string realPackageName = mContext.Call<string>("getPackageName");

        if (packageName == null || !realPackageName.Equals(packageName))
        {
            Application.Quit();
            return;
        }
        string predefinedSha1 = sha1;
        string realSha1 = GetSignatureSHA1Hash();

        if (predefinedSha1 == null || !realSha1.Equals(predefinedSha1))
        {
            Application.Quit();
            return;
        }
    }

    /// <summary>
    /// Hashes the first signing certificate with SHA1 and formats it as uppercase hex pairs joined
    /// by colons. Example: bytes 0x0A, 0xFF give "a" and "ff", padded and upper-cased to "0A:FF:",
    /// then trimmed to "0A:FF". It returns "error" on an exception and an empty string when there
    /// is no signature.
    /// </summary>
    private string GetSignatureSHA1Hash()
    {
        try
        {
            AndroidJavaClass jcActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject mContext = jcActivity.GetStatic<AndroidJavaObject>("currentActivity");

            AndroidJavaClass jcPackageManager = new AndroidJavaClass("android.content.pm.PackageManager");
            string mPackageName = mContext.Call<string>("getPackageName");
            int GET_SIGNATURES = jcPackageManager.GetStatic<int>("GET_SIGNATURES");
            AndroidJavaObject PackageManager = mContext.Call<AndroidJavaObject>("getPackageManager");

            AndroidJavaObject mPackageInfo = PackageManager.Call<AndroidJavaObject>("getPackageInfo", mPackageName, GET_SIGNATURES);
            AndroidJavaObject[] mSignatures = mPackageInfo.Get<AndroidJavaObject[]>("signatures");
            AndroidJavaClass jcMD = new AndroidJavaClass("java.security.MessageDigest");
            AndroidJavaObject messageDigest = jcMD.CallStatic<AndroidJavaObject>("getInstance", "SHA1");
            AndroidJavaClass jcInteger = new AndroidJavaClass("java.lang.Integer");
            if (mSignatures != null && mSignatures.Length > 0)
            {
                byte[] bytesInAndroid = mSignatures[0].Call<byte[]>("toByteArray");
                byte[] resultByte = messageDigest.Call<byte[]>("digest", bytesInAndroid);
                System.Text.StringBuilder strbInCS = new System.Text.StringBuilder();
                for (int i = 0; i < resultByte.Length; i++)
                {
                    // Masking with 0xff turns the signed C# byte into the 0 to 255 range that
                    // toHexString expects.
                    string hex = jcInteger.CallStatic<string>("toHexString", resultByte[i] & 0xff);
                    string outPut = hex.ToUpper();
                    if (outPut.Length == 1)
                    {
                        strbInCS.Append("0");
                    }
                    strbInCS.Append(outPut);
                    strbInCS.Append(":");
                }
                string sm1 = strbInCS.ToString();
                // Drops the colon appended after the last byte.
                return sm1.Substring(0, sm1.Length - 1);
            }
        }
        catch (Exception e)
        {
            {
                Debug.Log("Exception=============" + e.Message.ToString());
                return "error";

            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Starts analytics only when a non-empty analytics key is returned; packageName is passed as
    /// the channel id.
    /// </summary>
    public void InitAnalysis()
    {
        if (packageName == null)
        {
            return;
        }
        analysisId = GetAnalysis();
        if (analysisId != null && analysisId != string.Empty)
        {
            Debug.Log("InitAnalysis!!!!!!!!!  analysisId=" + analysisId + " , packageName=" + packageName);
            Umeng.Analytics.StartWithAppKeyAndChannelId(analysisId, packageName);
        }
    }

    /// <summary>
    /// Same non-empty test as InitAnalysis, so WatchVideoSuccess sends events only once analytics
    /// was started.
    /// </summary>
    private bool needAnalysis { get { return analysisId != null && analysisId != string.Empty; } }

    /// <summary>
    /// OnGUI can run several times per frame, once per GUI event, so the simulated-ad hooks are
    /// called that often.
    /// </summary>
    private void OnGUI()
    {
        SimAllAds();
    }

    #region 模拟广告相关

    Texture2D simAd;

    void SimAllAds()
    {
        SimShowInterstitial();

        SimPlayVideo();
        SimPlayFullVideo();

        SimShowBannerTop();
        SimShowBannerBottom();

        SimShowBigNativeTop();
        SimShowBigNativeBottom();
    }
    /// <summary>
    /// Builds the 500 by 500 solid blue placeholder texture once and reuses it; Apply uploads the
    /// pixels set in the loop.
    /// </summary>
    void CreateSimAdIfNecessary()
    {
        if (simAd == null)
        {
            simAd = new Texture2D(500, 500);
            for (int x = 0; x < simAd.width; ++x)
            {
                for (int y = 0; y < simAd.height; ++y)
                {
                    simAd.SetPixel(x, y, Color.blue);
                }
            }

            simAd.Apply();
        }
    }

    void SimShowInterstitial()
    {
    }

    void SimPlayVideo()
    {
    }
    void SimPlayFullVideo()
    {
    }

    void SimShowBannerTop()
    {
    }

    void SimShowBannerBottom()
    {
    }

    void SimShowBigNativeTop()
    {
    }

    void SimShowBigNativeBottom()
    {
    }

    /// <summary>
    /// Called with the ad about to be shown, or with an empty string for a close; its body is
    /// empty.
    /// </summary>
    void CloseAllConflictAds(string tag)
    {
    }

    /// <summary>
    /// Passing only a name is meant as a query and passing a status as a set, but this body ignores
    /// both and returns false.
    /// </summary>
    public static bool SimAdsStatus(string adName, bool? status = null)
    {
        return false;
    }

    /// <summary>
    /// Reads Instance.DEBUG_LOG, so it needs the singleton to exist; the message is wrapped in a
    /// rich-text colour tag for the Unity console.
    /// </summary>
    public static void LogD(string msg)
    {
        if (Instance.DEBUG_LOG)
        {
            Debug.LogFormat("<color=#00FFFFFF>{0}</color>", msg);
        }
    }

    #endregion
}
