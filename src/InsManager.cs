/*
 * Survives scene loads and shows an interstitial only when the SDK type matches the Platform set
 * in the Inspector.
 */
using UnityEngine;
using DG.Tweening;

public class InsManager : MonoBehaviour
{
    [Header("插屏平台")]
    public AdSdkType Platform;
    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(this);
    }

    public void ShowIns()
    {
        if (CytarenSdk.Instance.CurrentSdkType == Platform)
        {
            CytarenSdk.Instance.ShowInterstitial();
        }
    }
}
