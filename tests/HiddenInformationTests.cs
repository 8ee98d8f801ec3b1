// The hidden service panel: eight taps on the HiddenInformation object in the main menu, the PIN, and the panel's toggles and rows.
using System.Linq;
using OBTAVEL;
using OBTAVEL.ADS;
using OBTAVEL.ADS.Core;
using OBTAVEL.IAP;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HiddenInformationTests : GameTest
{
	const string Pin = "1606";

	static void TapButton(int times)
	{
		for (int i = 0; i < times; i++) Engine.Tap("HiddenInfoButton");
	}

	static void OpenPanel()
	{
		Load("MainMenu");
		TapButton(8);
		Engine.Type("InputField", Pin);
		Engine.Run(0.5f);
	}

	[Fact]
	public void SevenTapsDoNotOpenTheAccessWindowTheEighthDoes()
	{
		Load("MainMenu");
		TapButton(7);
		Assert.Null(GameObject.Find("AccessWindow"));
		TapButton(1);
		Assert.NotNull(GameObject.Find("AccessWindow"));
		Assert.Equal("HiddenInfo", SceneManager.GetActiveScene().name);
		Assert.False(SceneManager.GetSceneByName("MainMenu").IsValid());
	}

	[Fact]
	public void TapsSpreadOverMoreThanEightSecondsStartTheCountAgain()
	{
		Load("MainMenu");
		TapButton(7);
		Engine.Run(8f);
		TapButton(1);
		Assert.Null(GameObject.Find("AccessWindow"));
	}

	[Fact]
	public void AWrongPinDoesNotOpenThePanelAndCancelGoesBack()
	{
		Load("MainMenu");
		TapButton(8);
		Engine.Type("InputField", "1234");
		Engine.Run(0.5f);
		Assert.Null(GameObject.Find("Close"));
		Assert.NotNull(GameObject.Find("AccessWindow"));
		Engine.Tap("Cancel");
		Engine.Run(2f);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void TheMusicToggleMutesTheMusicGroup()
	{
		OpenPanel();
		Assert.False(AudioController.GetGroup(StreamGroup.MUSIC).IsMuted());
		Engine.Tap("Enable Music");
		Assert.True(AudioController.GetGroup(StreamGroup.MUSIC).IsMuted());
	}

	[Fact]
	public void AProductToggleSwitchedOffReachesPurchaseCancelled()
	{
		OpenPanel();
		string cancelled = null;
		BillingManagerBase.OnPurchaseCanceled += p => cancelled = p.product;
		Engine.Tap("SKU_ADMOB");
		Assert.True(BillingManagerBase.IsProductPurchased("SKU_ADMOB"));
		Engine.Tap("SKU_ADMOB");
		Assert.Equal("SKU_ADMOB", cancelled);
		Assert.False(BillingManagerBase.IsProductPurchased("SKU_ADMOB"));
	}

	[Fact]
	public void AStatusRowTapTogglesThatProvidersIgnoreMode()
	{
		OpenPanel();
		IAdStatus interstitial = AdsInterop.manager.GetStatus(AdType.Interstitial)[0];
		GameObject row = Engine.FindAll("NetworkOne").ElementAt(1);
		Engine.Run(2f);
		Assert.Equal(AdStatus.Idle, interstitial.status);
		Engine.Tap(row);
		Assert.Equal(AdStatus.Ignore, interstitial.status);
		Assert.True(Logged("HiddenInfo: <color=#646464ff>" + interstitial.GetIdentifier()));
		Engine.Tap(row);
		Assert.Equal(AdStatus.Idle, interstitial.status);
	}
}
