// The rate-me dialogue: the offer shows it (RateMeModule.ShowDialogue) in RateMeScene; stars, Rate and Close count
// in PlayerPrefs, a positive rating opens the store, closing returns to the suspended scene. The simple RateMePanel.
using System.Collections.Generic;
using System.Linq;
using OBTAVEL;
using OBTAVEL.SceneManagement;
using RateMePlugin;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RateMeTests : GameTest
{
	/// The rate-me offer with its rule opened, after a scene with nothing in it.
	class OpenRateMeOffer : RateMeOffer
	{
		public override HashSet<string> ScenesList() { return new HashSet<string> { "NotifyTest" }; }
		public override bool CanBeShown(string current_scene) { return true; }
	}

	int closes;

	void ShowRateMe()
	{
		Load("NotifyTest");
		SceneLoaderBase.AddOffer(new OpenRateMeOffer());
		RateMeModule.OnCloseDialogue += positive => closes++;
		SceneLoaderBase.SwitchToScene("PopularTestLight");
		Engine.Run(1f);
		Assert.Equal("RateMeScene", SceneLoaderBase.GetCurrentSceneName());
	}

	static int Count(string answer) { return PlayerPrefs.GetInt("RateMeModule:" + answer, 0); }

	void AssertClosedOnceTo(string scene)
	{
		Engine.Run(1.5f);
		Assert.Equal(1, closes);
		Assert.Equal(scene, SceneLoaderBase.GetCurrentSceneName());
	}

	[Fact]
	public void StarTapLightsTheStarsToItsLeftAndEnablesRate()
	{
		Assert.True(Logged("InitializeSceneOffer: RateMeOffer registered"));
		ShowRateMe();
		Assert.Equal("Σου αρέσει το παιχνίδι; Βαθμολόγησέ το!", GameObject.Find("Text").GetComponent<Text>().text);
		Assert.Equal(100f / 255, GameObject.Find("Panel").GetComponent<Image>().color.a);
		var rate = GameObject.Find("RateButton").GetComponent<Button>();
		Assert.False(rate.interactable);
		Engine.Tap("Star3");
		var lit = Enumerable.Range(1, 5).Select(i => GameObject.Find("Star" + i).GetComponent<Image>().color.a == 1f);
		Assert.Equal(new[] { true, true, true, false, false }, lit);
		Assert.True(rate.interactable);
	}

	[Fact]
	public void PositiveStarRatesAfterOneSecondAndOpensTheMarketOnce()
	{
		ShowRateMe();
		Engine.Tap("Star5");
		Engine.Run(0.5f);
		Assert.Equal(0, Count("positive"));
		AssertClosedOnceTo("PopularTestLight");
		Assert.Equal(1, Count("positive"));
		Assert.Equal(new[] { ConstSettings.GetApplicationMarketURL() }, Application.OpenedUrls);
	}

	[Fact]
	public void RateWithinTheSecondOfAPositiveStarRatesOnce()
	{
		ShowRateMe();
		Engine.Tap("Star4");
		Engine.Run(0.8f);
		Engine.Tap("RateButton");
		AssertClosedOnceTo("PopularTestLight");
		Assert.Equal(1, Count("positive"));
		Assert.Single(Application.OpenedUrls);
	}

	[Fact]
	public void NegativeRatingCountsOnceAndOpensNothing()
	{
		ShowRateMe();
		Engine.Tap("Star5");
		Engine.Tap("Star2");
		Engine.Run(1.5f);
		Assert.Equal(0, closes);
		Engine.Tap("RateButton");
		AssertClosedOnceTo("PopularTestLight");
		Assert.Equal(1, Count("negative"));
		Assert.Empty(Application.OpenedUrls);
	}

	[Fact]
	public void CloseAfterAPositiveStarRatesOnceAndRaisesTheCloseOnce()
	{
		ShowRateMe();
		Engine.Tap("Star5");
		Engine.Tap("CloseButton");
		AssertClosedOnceTo("PopularTestLight");
		Assert.Equal(new[] { 1, 0 }, new[] { Count("positive"), Count("closed") });
		Assert.Single(Application.OpenedUrls);
	}

	[Fact]
	public void CloseCountsOnceAndReturnsToTheSuspendedScene()
	{
		ShowRateMe();
		Engine.Tap("CloseButton");
		AssertClosedOnceTo("PopularTestLight");
		Assert.Equal(1, Count("closed"));
		Assert.Empty(Application.OpenedUrls);
	}

	static RateMePanel ShowRateMePanel()
	{
		Load("RateMeScene");
		return GameObject.Find("RateMePanel").GetComponent<RateMePanel>();
	}

	[Fact]
	public void RateMePanelTrueWithFourStarsStoresRateMeShownAndOpensTheMarket()
	{
		var panel = ShowRateMePanel();
		Engine.Tap("star4");
		var lit = Enumerable.Range(1, 5).Select(i => GameObject.Find("star" + i).GetComponent<Image>().overrideSprite == panel.imageStarTrue);
		Assert.Equal(new[] { true, true, true, true, false }, lit);
		Engine.Tap("true");
		Assert.Equal(1, PlayerPrefs.GetInt("RateMeShown", 0));
		Assert.Equal(new[] { "market://details?id=" + Application.identifier }, Application.OpenedUrls);
		Assert.False(panel.gameObject.activeSelf);
	}

	[Fact]
	public void RateMePanelTrueWithThreeStarsAndFalseOnlyClose()
	{
		var panel = ShowRateMePanel();
		Engine.Tap("star3");
		Engine.Tap("true");
		Assert.False(panel.gameObject.activeSelf);
		panel.EnablePanel();
		Engine.Tap("false");
		Assert.False(panel.gameObject.activeSelf);
		Assert.False(PlayerPrefs.HasKey("RateMeShown"));
		Assert.Empty(Application.OpenedUrls);
	}
}
