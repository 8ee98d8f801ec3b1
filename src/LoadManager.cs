/*
 * Unless ADSCenter.Instance.isOPPO is set, shows a loading overlay with a big native ad at Start.
 * After three seconds it closes that ad, loads another, restores the bottom banner and hides
 * LoadObj.
 */
using UnityEngine;
using DG.Tweening;

public class LoadManager : MonoBehaviour
{
    public GameObject LoadObj;
    public GameObject LoadImage;

    // Use this for initialization
    void Start()
    {
        if (!ADSCenter.Instance.isOPPO)
        {
            Show();
            // Invoke looks up CLose by name, so renaming that method stops the close.
            Invoke("CLose", 3);
        }
    }

    void Show()
    {
        CytarenSdk.Instance.CloseBanner();
        if (!ADSCenter.Instance.isOPPO)
        {
            LoadObj.SetActive(true);
            LoadImage.GetComponent<RectTransform>().anchoredPosition = new Vector2(-300, 0);
            CytarenSdk.Instance.ShowBigNativeBottom();
        }
    }

    void CLose()
    {
        CytarenSdk.Instance.CloseBigNative();
        CytarenSdk.Instance.LoadBigNativeNormal();
        if (!ADSCenter.Instance.isOPPO)
        {
            CytarenSdk.Instance.ShowBannerBottom();
        }
        LoadObj.SetActive(false);
    }
}
