/*
 * Shows a loading overlay for video ads through a singleton that is created lazily from a prefab
 * and kept across scene loads. ProcessLoadingResult writes a failure message when there is one,
 * shows the loading_ads panel, and hides it again after one second. On success the text is left
 * unchanged, so ResetLoadingHint is what restores the default wording before the next attempt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class LoadingVideoAdsProcess : MonoBehaviour
{
	public GameObject loading_result;
	public GameObject loading_ads;

	
	static LoadingVideoAdsProcess _instance;
    public static LoadingVideoAdsProcess Instance
    {
        get
        {
            if (_instance == null)
            {
                // The first access needs CytarenSdk.Instance.loadingAdPref to be assigned. Later
                // accesses reuse the same copy, because DontDestroyOnLoad keeps it alive across
                // scene loads.
                _instance = Instantiate(CytarenSdk.Instance.loadingAdPref);
                DontDestroyOnLoad(_instance);
            }
            return _instance;
        }
    }
	
    void OnEnable()
    {
	
    }
    void Start()
    {
	
    }

    void Update()
    {
	
    }
	
	public void ResetLoadingHint()
	{
		loading_result.GetComponent<Text>().text = "The Video is Loading... \n Please Wait !";
	}
	
	public void DisableLoadingResult()
	{
		loading_ads.SetActive(false);
	}
	
	public void ProcessLoadingResult(bool _isFail, bool isCn = false)
	{
		if(_isFail)
		{
			loading_result.GetComponent<Text>().text = isCn ? "视频加载失败!!" : "Video Loading Fail !!";
		}
		
		//1秒后关掉加载界面
		loading_ads.SetActive(true);
		// Each call starts its own coroutine, so when calls overlap, the panel is hidden one
		// second after the earliest call.
		StartCoroutine(DisableLoadingAdsUI());
	}
	
	//招待时间1秒
	IEnumerator DisableLoadingAdsUI()
	{
		// WaitForSeconds counts scaled time, so with timeScale at 0 the panel stays visible.
		yield return new WaitForSeconds(1);
		loading_ads.SetActive(false);
	}
}
