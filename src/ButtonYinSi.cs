/*
 * Keeps its object active only when the SDK type is AdSdkType.VIVO or OPPO; clicking calls the
 * SDK's ShowYinSiContents and writes a log line.
 */
using UnityEngine;

public class ButtonYinSi : MonoBehaviour
{
    /// <summary> 
    /// //除VIVO和OPPO平台外，都关闭此游戏物体
    /// </summary>
    void Start()
    {
        if (CytarenSdk.Instance.CurrentSdkType == AdSdkType.VIVO || CytarenSdk.Instance.CurrentSdkType == AdSdkType.OPPO)
        {

        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 显示隐私协议
    /// </summary>
    public void ShowYinsi()
    {
        CytarenSdk.Instance.ShowYinSiContents();
        Debug.Log("隐私协议");
    }
}
