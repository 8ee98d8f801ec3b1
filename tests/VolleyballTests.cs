// Volleyball (issue 12): the match of Scene11ValleyBall, the family against the dolphins, first to five.
using System;
using System.Linq;
using Assets._Scripts.All.CrossSetings;
using Assets._Scripts.Game;
using Assets._Scripts.Game.Ui;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class VolleyballTests : GameTest
{
	static string Score() { return Engine.Find("ScoreText").GetComponent<Text>().text; }
	static Animator Body(string member) { return Engine.Find(member).transform.GetChild(0).GetComponent<Animator>(); }
	static GameObject Tutorial() { return Engine.Find("Tutorial"); }

	/// Loads the match on a fixed random seed; with the tutorial seen, the first strike does not stop for the hand.
	static void StartMatch(bool tutorialSeen)
	{
		UnityEngine.Random.InitState(12);
		if (tutorialSeen) PlayerPrefs.SetInt("firstHit", 1);
		Load("Scene11ValleyBall");
	}

	/// Runs frames until the condition holds (at most the given seconds).
	static void RunUntil(Func<bool> done, float seconds)
	{
		for (int i = 0; i < seconds * 60 && !done(); i++) Engine.Step();
		Assert.True(done());
	}

	static void ReadyFamily() { foreach (var m in SceneTable.VolleyFamily) Engine.Tap(m); }

	[Fact]
	public void ServeGoesToADolphinAndTheMemberTheHandPointsAtCatchesOnceTapped()
	{
		StartMatch(false);
		Engine.Run(5f);
		Assert.Equal(-0.4f, Camera.main.transform.position.y, 3);
		Assert.Equal(-15f, Engine.Find("Cloud1").transform.localPosition.x, 3);
		Assert.Equal("1", Engine.Find("IntroText").GetComponent<TextMesh>().text);
		RunUntil(() => SceneTable.VolleyDolphins.Any(d => Engine.Find(d).transform.Find("Effect").GetComponent<Animator>().State == "волны"), 4f);
		RunUntil(() => Tutorial().activeSelf, 20f);
		Assert.Equal(1, PlayerPrefs.GetInt("firstHit"));
		float handX = Tutorial().transform.Find("Hand").position.x;
		string target = SceneTable.VolleyFamily.Single(m => Mathf.Abs(Engine.Find(m).transform.position.x - handX) < 0.01f);
		Engine.Tap(target);
		Assert.False(Tutorial().activeSelf);
		RunUntil(() => Body(target).History.Contains("Play Catch"), 5f);
		Assert.Equal("0 : 0", Score());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void UnreadiedMemberMissesAndTheDolphinsScore()
	{
		StartMatch(true);
		RunUntil(() => Score() != "0 : 0", 40f);
		Assert.Equal("0 : 1", Score());
		Assert.Contains(SceneTable.VolleyFamily, m => Body(m).State == "Fall");
		Assert.Equal("gol", Engine.Find("Krab").GetComponent<Animator>().State);
		Assert.Equal(1f, Engine.Find("BallDolphin (1)").GetComponent<Image>().color.a);
		Assert.Equal(0.4f, Engine.Find("BallDolphin (2)").GetComponent<Image>().color.a);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void FamilyKeptReadyWinsAtFiveAndTheStepEndsWithThePhoto()
	{
		StartMatch(true);
		for (int i = 0; i < 4; i++) Engine.Key(KeyCode.F);
		for (int i = 0; i < 1500 && !PlayerPrefs.HasKey("Scene12"); i++)
		{
			ReadyFamily();
			Engine.Run(0.3f);
		}
		Assert.StartsWith("5 : ", Engine.Find("WinPanel").GetComponent<Text>().text);
		Assert.Equal(1, PlayerPrefs.GetInt("Scene11ValleyBall_passed"));
		Engine.Run(2f);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TrackerSkillDrawsTheFamilyShotAndResetsAfterIt()
	{
		StartMatch(false);
		RunUntil(() => Tutorial().activeSelf, 30f);
		var skill = Engine.Find("SkillTracker").GetComponent<UiSkillButton>();
		Assert.True(skill.SkillButton.interactable);
		Engine.Tap("SkillTracker");
		Assert.True(skill.ParticleSystem.IsAlive());
		ReadyFamily();
		RunUntil(() => !skill.SkillButton.interactable, 10f);
		Assert.False(skill.ParticleSystem.IsAlive());
		Engine.Run(0.3f);
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<SpriteRenderer>(), r => r.enabled && r.sprite != null && r.sprite.name == "dot");
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TwoPlayerModeShowsTheDolphinSkillsWhosePowerReadiesTheDolphins()
	{
		MenuSetings.IsSingle = false;
		StartMatch(true);
		Assert.True(Engine.Find("DolphinSkills").activeSelf);
		Engine.Run(5.5f);
		Engine.Tap("SkillPower2");
		Assert.All(SceneTable.VolleyDolphins, d => Assert.True(Engine.Find(d).GetComponent<DolphinsFamilyMember>().RedyGo));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void PauseStopsTheBallAndResumeGoesOn()
	{
		StartMatch(true);
		Engine.Run(6.5f);
		var ball = Engine.Find("Ball").transform;
		Engine.Tap("PauseButton");
		Assert.True(Engine.Find("Pause").activeSelf);
		Assert.False(Engine.Find("PauseButton").GetComponent<Collider2D>().enabled);
		var held = ball.position;
		Engine.Run(1f);
		Assert.Equal(held, ball.position);
		Engine.Tap("PlayRestart");
		Assert.False(Engine.Find("Pause").activeSelf);
		Assert.True(Engine.Find("PauseButton").GetComponent<Collider2D>().enabled);
		Engine.Run(0.2f);
		Assert.NotEqual(held, ball.position);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void PauseDuringAFallHoldsTheScoreUntilResume()
	{
		StartMatch(true);
		RunUntil(() => SceneTable.VolleyFamily.Any(m => Body(m).State == "Fall"), 40f);
		Engine.Tap("PauseButton");
		Engine.Run(20f);
		Assert.Equal("0 : 0", Score());
		Engine.Tap("PlayRestart");
		RunUntil(() => Score() == "0 : 1", 2f);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void FKeyAddsAFamilyPointAndEscapeGoesToTheMainMenu()
	{
		StartMatch(true);
		Engine.Key(KeyCode.F);
		Assert.Equal("1 : 0", Score());
		Assert.Equal(1f, Engine.Find("BallHippo (1)").GetComponent<Image>().color.a);
		Engine.Key(KeyCode.Escape);
		Engine.Run(2f);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void MenuLinksOpenTheirAddressesAndTheExitPanelLocksTheButtons()
	{
		StartMatch(true);
		Engine.Tap("SiteButton");
		Assert.Contains("http://www.game-studio.example/", Application.OpenedUrls);
		Engine.Tap("ExitButton");
		Assert.Equal("Exit?", Engine.Find("ExitPanel").GetComponent<Text>().text);
		Assert.False(Engine.Find("RateButton").GetComponent<Collider2D>().enabled);
		Engine.Tap("ExitNo");
		Assert.False(Engine.Find("ExitPanel").activeSelf);
		Assert.True(Engine.Find("RateButton").GetComponent<Collider2D>().enabled);
		Assert.Empty(Engine.Exceptions);
	}
}
