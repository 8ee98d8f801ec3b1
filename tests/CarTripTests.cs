// The car-trip start page and game: the start page's buttons, steering, the missions and their stars, the coins,
// the round's end and the final panel, on the host's CarTripStart and CarTrip scenes.
using Assets.Script.Game.Components;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CarTripTests : GameTest
{
	/// The game with its mission scheduler stopped, for a test that starts a mission itself as c_game would.
	static c_Second LoadQuiet()
	{
		Load("CarTrip");
		Object.FindObjectOfType<c_game>().CancelInvoke();
		return Object.FindObjectOfType<c_Second>();
	}

	[Fact]
	public void StartPage_LanguageSoundLinksAndPlay()
	{
		Load("CarTripStart");
		Engine.Tap("flags");
		Engine.Tap("langFr");
		Assert.Equal(C_Enums.me_Local.FRA, c_MainScr.instance.p_sound.m_lang);
		Engine.Tap("sound");
		Assert.Equal(0f, AudioListener.volume);
		Engine.Tap("star");
		Engine.Tap("more");
		Assert.Equal(2, Application.OpenedUrls.Count);
		Engine.Tap("play");
		Assert.Equal("goToCar", Engine.Find("famaly").GetComponent<Animator>().State);
		Engine.SendEvent(Engine.Find("car"), "f_gameStart");
		Engine.Step();
		Assert.Equal("CarTrip", SceneManager.GetActiveScene().name);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void Steering_IntoABusyLane_GoesBack()
	{
		var second = LoadQuiet();
		Engine.Find("missionCar0").transform.position = Engine.Find("top3").transform.position;
		Engine.Step();
		Assert.True(second.b_street1Use);
		Engine.Tap("ButtonLeftSideRul");
		Engine.Run(2f);
		Assert.Equal(c_Second.me_positionPlayer.center, second.pos_Blue_car);
		Assert.Equal(Vector3.zero, second.ob_car.transform.position);
		Engine.Tap("ButtonRightSideRul");
		Engine.Run(2f);
		Assert.Equal(-2f, second.ob_car.transform.position.z);
	}

	[Fact]
	public void SmokyCar_WindowClosed_AddsItsThreeStars()
	{
		var second = LoadQuiet();
		Engine.Tap("Buttongreenbutton");
		second.f_checkAwAy4();
		Engine.Run(9f);
		Assert.Equal(3, c_MainScr.instance.resultGame);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void SmokyCar_WindowOpenInItsLane_LosesTheStars()
	{
		var second = LoadQuiet();
		second.f_checkAwAy4();
		if (second.pos_Mission_car2 != c_Second.me_positionPlayer.center)
			Engine.Tap(second.pos_Mission_car2 == c_Second.me_positionPlayer.top ? "ButtonLeftSideRul" : "ButtonRightSideRul");
		Engine.Run(15f);
		var stars = second.ob_carToMission2.GetComponent<c_stars>();
		Assert.False(stars.star3.GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(0, c_MainScr.instance.resultGame);
	}

	[Fact]
	public void OvertakingCar_HeldBehind_KeepsHonkingEveryThreeSeconds()
	{
		var second = LoadQuiet();
		second.f_checkAwAy();
		while (!second.miss1) Engine.Step();
		Engine.Tap(second.pos_Mission_car == c_Second.me_positionPlayer.top ? "ButtonLeftSideRul" : "ButtonRightSideRul");
		Engine.Run(6f);
		int honks = c_MainScr.instance.chekWayMiss1;
		Engine.Run(6f);
		Assert.Equal(honks + 2, c_MainScr.instance.chekWayMiss1);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void BlockingCar_StartsWhileTheOvertakingCarRuns()
	{
		var second = LoadQuiet();
		second.f_checkAwAy();
		Engine.Run(3f);
		Assert.True(second.miss1);
		second.f_checkAwAy2();
		Engine.Run(3f);
		Assert.True(second.miss2);
	}

	[Fact]
	public void Coins_DrivenThrough_AreCounted()
	{
		var second = LoadQuiet();
		var coins = Engine.Find("coins");
		// The first start only picks the coins' lane; the next one lays the row (nothing else calls f_coins again).
		Engine.SendEvent(coins, "f_misCoinsStart");
		while (!c_MainScr.instance.coinsStart) Engine.Step();
		Engine.SendEvent(coins, "f_misCoinsStart");
		Engine.Run(1.5f);
		Engine.Tap(second.pos_coints == c_Second.me_positionPlayer.top ? "ButtonLeftSideRul" : "ButtonRightSideRul");
		Engine.Run(10f);
		Assert.Equal(6, c_MainScr.instance.resultCoins);
	}

	[Fact]
	public void Round_EndsAfterItsTime_FadingToScene1_End()
	{
		Load("CarTrip");
		Engine.Run(40f);
		Assert.False(c_MainScr.instance.GameFinish);
		Assert.Empty(Engine.Exceptions);
		Engine.Run(3f);
		Assert.Equal("Scene1_End", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void FinalPanel_YesPlaysAgain_NoLeavesForTheMainMenu()
	{
		Load("CarTrip");
		var first = Object.FindObjectOfType<c_Second>();
		Engine.Tap("yes");
		Assert.NotEqual(first, Object.FindObjectOfType<c_Second>());
		Assert.Equal("CarTrip", SceneManager.GetActiveScene().name);
		Engine.Tap("no");
		Engine.Run(0.5f);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
		Assert.Null(Object.FindObjectOfType<c_global>());
	}

	[Fact]
	public void FinishedParticle_RemovesItsObject()
	{
		Load("CarTripStart");
		var go = new GameObject("effect", typeof(ParticleSystem));
		go.AddComponent<c_particle>().ps1 = go.GetComponent<ParticleSystem>();
		go.GetComponent<ParticleSystem>().Stop();
		Engine.Run(0.1f);
		Assert.True(go == null);
	}

	[Fact]
	public void Voice_AnswerDuringTheLastWait_PlaysItsOwnClip()
	{
		Load("CarTripStart");
		var sound = C_Sound.instance;
		sound.mh_audioAction = new GameObject("voice").AddComponent<AudioSource>();
		sound.f_RightAnswer();
		Engine.Run(2.5f);
		sound.f_WrongAnswer();
		Engine.Run(0.5f);
		Assert.Matches("madamGazel1[78]$", sound.mh_audioAction.clip.name);
		Engine.Run(2f);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void Steering_BothWaysAtOnce_EndsInOneLane()
	{
		var second = LoadQuiet();
		Engine.Tap("ButtonLeftSideRul");
		Engine.Run(0.3f);
		Engine.Tap("ButtonRightSideRul");
		Engine.Run(2f);
		Assert.Equal(c_Second.me_positionPlayer.top, second.pos_Blue_car);
		Assert.False(second.b_carMoov);
	}

	[Fact]
	public void SmokyCar_DrawnAsMissionOnesCar_LeavesThatCarInItsLane()
	{
		var second = LoadQuiet();
		second.f_checkAwAy();
		while (!second.miss1) Engine.Step();
		var car1 = second.ob_carToMission;
		float z = car1.transform.position.z;
		second.ml_missionOneCars[1] = car1;
		second.f_checkAwAy4();
		while (!second.miss4) Engine.Step();
		Assert.NotEqual(car1, second.ob_carToMission2);
		Assert.Equal(z, car1.transform.position.z);
	}

	[Fact]
	public void Coins_ASecondWave_LaysOnlyItsOwnSix()
	{
		var second = LoadQuiet();
		var coins = Engine.Find("coins").GetComponent<c_bonusCoins>();
		for (int wave = 0; wave < 2; wave++)
		{
			Engine.SendEvent(coins.gameObject, "f_misCoinsStart");
			while (!c_MainScr.instance.coinsStart) Engine.Step();
			Engine.SendEvent(coins.gameObject, "f_misCoinsStart");
			Engine.Run(wave == 0 ? 14f : 1.5f);
		}
		Assert.Equal(6, coins.cointsParent.transform.childCount);
	}

	[Fact]
	public void MenuTap_DuringAMission_LeavesTheMissionCarWhereItIs()
	{
		var second = LoadQuiet();
		second.f_checkAwAy();
		while (!second.miss1) Engine.Step();
		Engine.Run(0.5f);
		var car = second.ob_carToMission;
		Engine.Tap("menu");
		Assert.True(c_MainScr.instance.GameFinish);
		Assert.NotEqual(-30f, car.transform.position.x);
	}

	[Fact]
	public void RoofAndWindow_LeftRaised_LowerThemselvesInFull()
	{
		LoadQuiet();
		var car = Object.FindObjectOfType<c_car>();
		Engine.Tap("Buttonredbutton");
		Engine.Tap("Buttongreenbutton");
		Engine.Run(5f);
		Assert.True(car.ob_roof.activeSelf && car.ob_winNew.activeSelf);
		Engine.Run(15f);
		Assert.False(car.ob_roof.activeSelf);
		Assert.False(car.ob_winNew.activeSelf);
		Assert.True(car.ob_winDOWN.activeSelf);
	}

	[Fact]
	public void RainCheck_AfterTheRoundEnds_StopsCounting()
	{
		var second = LoadQuiet();
		second.f_rainOn();
		Engine.Run(2.5f);
		second.f_endOfGame();
		Assert.False(RunUntil(() => c_MainScr.instance.chekWayMiss3 > 0, 1f));
	}
}
