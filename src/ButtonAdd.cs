/*
 * Shows or hides three optional buttons by the SDK's current platform type and forwards their
 * clicks to the SDK. The quit and YinSie buttons show for AdSdkType.VIVO or OPPO; the more-games
 * button shows only for OPPO.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ButtonAdd : MonoBehaviour
{
    public Button QuitGameBtn;
    public Button YinSieBtn;
    public Button MoreGameBtn;
    private bool isOn = false;

    void Awake()
    {
        // Each button is optional, so a null reference is skipped; SetActive(false) hides the
        // button for every other platform type.
        if(QuitGameBtn != null)
            QuitGameBtn.gameObject.SetActive(CytarenSdk.Instance.CurrentSdkType == AdSdkType.VIVO || CytarenSdk.Instance.CurrentSdkType == AdSdkType.OPPO);
        if(YinSieBtn != null)
            YinSieBtn.gameObject.SetActive(CytarenSdk.Instance.CurrentSdkType == AdSdkType.VIVO || CytarenSdk.Instance.CurrentSdkType == AdSdkType.OPPO);
        if(MoreGameBtn != null)
            MoreGameBtn.gameObject.SetActive(CytarenSdk.Instance.CurrentSdkType == AdSdkType.OPPO);
    }

    /// <summary>
    ///   在商店游戏中显示隐私协议
    /// </summary>
    public void ShowYinsi()
    {
        CytarenSdk.Instance.ShowYinSiContents();
    }

    /// <summary>
    /// 在游戏中关闭游戏
    /// </summary>
    public void QuitGame()
    {
        CytarenSdk.Instance.OnQuitGame();
    }

    public void MoreGame()
    {
        CytarenSdk.JumpLeisureSubject();
    }
}
