// Scene switching: fades and loading progress, offers between scenes, the back key, the pause button.
using System.Collections.Generic;
using OBTAVEL;
using OBTAVEL.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneLoaderTests : GameTest
{
	public class TestOffer : SceneOfferBase
	{
		public bool can = true;
		public override HashSet<string> ScenesList() { return new HashSet<string> { "NotifyTest" }; }
		public override string OfferScene() { return "NewAdsDemo"; }
		public override bool CanBeShown(string current_scene) { return can; }
	}

	public class TestSleepless : SleeplessSceneBaseOffer
	{
		public override HashSet<string> ScenesList() { return new HashSet<string> { "PopularTestLight" }; }
	}

	static string Current { get { return SceneLoaderBase.GetCurrentSceneName(); } }

	[Fact]
	public void SwitchFadesOutLoadsWithProgressToOneAndFadesIn()
	{
		Load("NotifyTest");
		var percent = new GameObject("Percent", typeof(RectTransform));
		Object.DontDestroyOnLoad(percent);
		var text = percent.AddComponent<Text>();
		percent.AddComponent<LoadingPercent>();
		SceneLoader.SwitchToScene(Scenes.PopularTestLight, TransitionMethod.Default);
		Engine.Run(0.3f);
		Assert.Equal("NotifyTest", Current);
		Assert.Equal(1f, GameObject.Find("Fade").GetComponent<Image>().color.a);
		Engine.Run(1f);
		Assert.Equal("PopularTestLight", Current);
		Assert.Equal(1f.ToString("P1"), text.text);
		Assert.Equal(0f, GameObject.Find("Fade").GetComponent<Image>().color.a);
	}

	[Fact]
	public void OfferListingTheSceneLeftDivertsAndReturnsToTheSuspendedScene()
	{
		Load("NotifyTest");
		OffersManager.AddOffer(new TestOffer());
		SceneLoader.SwitchToScene(Scenes.PopularTestLight);
		Engine.Run(1f);
		Assert.Equal("NewAdsDemo", Current);
		SceneLoaderBase.SwitchToScene(SceneLoaderBase.GetSuspendedSceneName());
		Engine.Run(1f);
		Assert.Equal("PopularTestLight", Current);
	}

	[Fact]
	public void OfferThatCannotBeShownDoesNotDivert()
	{
		Load("NotifyTest");
		OffersManager.AddOffer(new TestOffer { can = false });
		SceneLoader.SwitchToScene(Scenes.PopularTestLight);
		Engine.Run(1f);
		Assert.Equal("PopularTestLight", Current);
	}

	[Fact]
	public void SwitchToNoneIsRefused()
	{
		Load("NotifyTest");
		Assert.Null(SceneLoader.SwitchToScene(Scenes.None));
		Assert.True(Logged("Switch to None scene is impossible"));
	}

	[Fact]
	public void EscapeSwitchesBackOnlyWhileEnabled()
	{
		Load("NotifyTest");
		var back = new GameObject("Back").AddComponent<SwitchBackToScene>();
		back.target_scene = Scenes.PopularTestLight;
		back.enabled = false;
		Engine.Key(KeyCode.Escape);
		Engine.Run(1f);
		Assert.Equal("NotifyTest", Current);
		back.enabled = true;
		Engine.Key(KeyCode.Escape);
		Engine.Run(1f);
		Assert.Equal("PopularTestLight", Current);
	}

	[Fact]
	public void PauseButtonClickStopsGameTime()
	{
		Load("NotifyTest");
		var button = new GameObject("Pause", typeof(RectTransform)).AddComponent<PauseButton>();
		button.pause = true;
		Engine.Tap(button.gameObject);
		float time = Time.time;
		Engine.Run(1f);
		Assert.Equal(time, Time.time);
	}

	[Fact]
	public void SleeplessOfferKeepsTheScreenAwakeOnlyInItsScenes()
	{
		OffersManager.RemoveOffer<SleeplessSceneOffer>();
		OffersManager.AddOffer(new TestSleepless());
		Load("PopularTestLight");
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Load("NotifyTest");
		Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);
	}
}
