/*
 * Deactivates its own object at Start unless the current SDK type is AdSdkType.OPPO; the click
 * handler asks the SDK to jump and writes a log line.
 */
using UnityEngine;
using DG.Tweening;

public class ButtonMoreGame : MonoBehaviour
{
    /// <summary> 
    /// //除OPPO平台外，都关闭此游戏物体
    /// </summary>
    void Start()
    {
        if (CytarenSdk.Instance.CurrentSdkType == AdSdkType.OPPO)
        {

        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 更多精彩
    /// </summary>
    public void MoreGame()
    {
        CytarenSdk.JumpLeisureSubject();
        Debug.Log("更多精彩");
    }
}
