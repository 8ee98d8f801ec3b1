/*
 * Requests a normal big native ad load once, at Start.
 */
using UnityEngine;
using DG.Tweening;

public class LoadNative : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        CytarenSdk.Instance.LoadBigNativeNormal();
    }
}
