/*
 * Turns each Escape press into one SDK quit request, using isShow as a short lock.
 */
using UnityEngine;
using DG.Tweening;

public class EspaceQuit : MonoBehaviour
{
    public static EspaceQuit instance;
    public bool isShow = false;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) == true)
        {
            if (isShow == false)
            {
                isShow = true;
                CytarenSdk.Instance.OnQuitGame();
                Debug.Log("退出游戏");
                // Reopens the lock after 0.5 seconds; ShowBannerBottom also clears it when it is
                // disabled.
                Invoke("Chang_isShow", 0.5f);
            }
        }
    }

    void Chang_isShow()
    {
        isShow = false;
    }
}
