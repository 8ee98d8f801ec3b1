/*
 * Keeps its object active at Start only for AdSdkType.VIVO or OPPO and deactivates it otherwise;
 * the click handler asks the SDK to quit the game and writes a log line.
 */
using UnityEngine;
using DG.Tweening;

public class ButtonQuitGame : MonoBehaviour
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
    /// 退出游戏
    /// </summary>
    public void QuitGame()
    {
        CytarenSdk.Instance.OnQuitGame();
        Debug.Log("退出游戏");
    }
}
