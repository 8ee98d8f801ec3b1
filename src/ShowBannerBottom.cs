/*
 * On disable, shows the bottom banner and clears EspaceQuit.instance.isShow.
 */
using UnityEngine;
using DG.Tweening;

public class ShowBannerBottom : MonoBehaviour
{
    void OnDisable()
    {
        CytarenSdk.Instance.ShowBannerBottom();
        EspaceQuit.instance.isShow = false;
    }
}
