// The channel ad layer (issue 6): CytarenSdk's start-up off Android, the loading overlay and warning, the rewarded
// video, the interstitial on the way back to the menu, the Escape quit lock and the consent dialogue.
using System.Linq;
using OBTAVEL;
using UnityEngine;
using Xunit;

public class ChannelTests : GameTest
{
	static int Count(string part) { return Engine.Log.Count(l => l.Contains(part)); }

	[Fact]
	public void StartUpKeepsOneSdkAcrossScenesWithAdsOff()
	{
		Load("MainMenu");
		var sdk = CytarenSdk.Instance;
		Assert.True(CytarenSdk.IsNoAds);
		Assert.True(Logged("isNoAds=True"));
		Assert.True(Logged("ADSCenter: channel=NONE"));
		Load("MainMenu");
		Assert.Same(sdk, CytarenSdk.Instance);
		Assert.Single(UnityEngine.Object.FindObjectsOfType<CytarenSdk>());
	}

	[Fact]
	public void LoadingOverlayAndWarningShowThenHide()
	{
		Load("MainMenu");
		Assert.NotNull(GameObject.Find("LoadObj"));
		Assert.NotNull(GameObject.Find("warningLand"));
		Assert.Null(GameObject.Find("warningPort"));
		Engine.Run(3.1f);
		Assert.Null(GameObject.Find("LoadObj"));
		Assert.Null(GameObject.Find("warningLand"));
		Assert.True(Logged("ShowBannerBottom"));
	}

	[Fact]
	public void PlayVideoRunsTheCallbackAtOnceOffDevice()
	{
		Load("MainMenu");
		bool rewarded = false;
		CytarenSdk.PlayVideo(() => rewarded = true);
		Assert.True(rewarded);
	}

	[Fact]
	public void ARewardCallbackThatStartsAnotherVideoGetsTheNextReward()
	{
		Load("MainMenu");
		int rewards = 0;
		System.Action next = () => rewards++;
		// As PlayVideo stores the callback on a device before the native side reports success.
		CytarenSdk.videoComplete = () => { rewards++; CytarenSdk.videoComplete = next; };
		CytarenSdk.Instance.WatchVideoSuccess();
		CytarenSdk.Instance.WatchVideoSuccess();
		Assert.Equal(2, rewards);
		Assert.Null(CytarenSdk.videoComplete);
	}

	[Fact]
	public void BackToMenuShowsTheInterstitialOnceAndClearsTheFlag()
	{
		Load("MainMenu");
		Assert.Equal(0, Count(">Interstitial<"));
		SceneLoader.SwitchToScene(Scenes.MainMenu);
		Assert.True(ADSCenter.Instance.isToMenu);
		Engine.Run(5f);
		Assert.False(ADSCenter.Instance.isToMenu);
		Assert.Equal(1, Count(">Interstitial<"));
		Load("MainMenu");
		Assert.Equal(1, Count(">Interstitial<"));
	}

	[Fact]
	public void EscapeAsksToQuitOnceWithinHalfASecond()
	{
		Load("MainMenu");
		Engine.Key(KeyCode.Escape);
		Engine.Key(KeyCode.Escape);
		Assert.Equal(1, Count("退出游戏"));
		Engine.Run(0.5f);
		Assert.False(EspaceQuit.instance.isShow);
		Engine.Key(KeyCode.Escape);
		Assert.Equal(2, Count("退出游戏"));
		Assert.False(Engine.Quitting);
	}

	[Fact]
	public void ConsentAcceptStoresYinSiAndHides()
	{
		Load("MainMenu");
		var dialog = ProtocolController.Instance;
		dialog.ShowDialog();
		Engine.Tap("TextButton");
		Assert.True(dialog.Content.activeSelf);
		Engine.Tap("ReturnButton");
		Assert.False(dialog.Content.activeSelf);
		Engine.Tap("AcceptButton");
		Assert.Equal(1, PlayerPrefs.GetInt("YinSi"));
		Assert.False(dialog.Dialog.activeSelf);
	}

	[Fact]
	public void ConsentRefuseQuitsAfterOneSecond()
	{
		Load("MainMenu");
		ProtocolController.Instance.ShowDialog();
		Engine.Tap("RefuseButton");
		Assert.True(Logged("游戏将在1秒后关闭..."));
		Assert.Equal(0, PlayerPrefs.GetInt("YinSi"));
		Engine.Run(0.9f);
		Assert.False(Engine.Quitting);
		Engine.Run(0.2f);
		Assert.True(Engine.Quitting);
	}
}
