/*
 * The channel's ad centre, there from the start. isOPPO tells whether CytarenSdk runs the OPPO
 * channel, which it logs once the first scene with CytarenSdk has loaded. SceneLoader sets
 * isToMenu when it switches to the MainMenu; once the MainMenu has loaded, the channel's
 * interstitial is shown and the flag cleared.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ADSCenter
{
    public static ADSCenter Instance { get; private set; }

    public bool isToMenu = false;
    private bool channelLogged = false;

    public bool isOPPO
    {
        get
        {
            return CytarenSdk.Instance.CurrentSdkType == AdSdkType.OPPO;
        }
    }

    [RuntimeInitializeOnLoadMethod]
    private static void Init()
    {
        Instance = new ADSCenter();
        SceneManager.sceneLoaded += Instance.OnSceneLoaded;
    }

    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        if (!channelLogged && CytarenSdk.Instance != null)
        {
            channelLogged = true;
            Debug.Log("ADSCenter: channel=" + CytarenSdk.Instance.CurrentSdkType + ", isNoAds=" + CytarenSdk.IsNoAds);
        }
        if (!isToMenu || scene.name != OBTAVEL.Scenes.MainMenu.ToString())
        {
            return;
        }
        isToMenu = false;
        CytarenSdk.Instance.ShowInterstitial();
    }
}
