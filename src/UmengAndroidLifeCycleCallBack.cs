using UnityEngine;
using UnityEngine.UI;

#if UNITY_ANDROID
public class UmengAndroidLifeCycleCallBack : MonoBehaviour {
    void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
    }
    void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            Umeng.Analytics.onPause();
        }
        else {
            Umeng.Analytics.onResume();
        }
    }
    void OnApplicationQuit()
    {
        Umeng.Analytics.onKillProcess();
    }
}
#endif
