// The main menu and its map, the characters, the story camera and the in-game HUD, through the MainMenu scene the host builds.
using Host;
using OBTAVEL;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MainMenuTests : GameTest
{
	static GameObject Find(string name) { return Engine.Find(name); }

	/// Age 2 chosen and the book's opening animation ended: the map state with its paths revealed.
	static void OpenMap()
	{
		Load("MainMenu");
		Engine.Tap("ButtonAge2");
		Engine.Run(1f);
		Engine.SendEvent(Find("Book_menu"), "AnimationEnded");
		Engine.Run(1f);
	}

	[Fact]
	public void AgeChoiceOpensTheBookAndTheMapAndRevealsThePaths()
	{
		OpenMap();
		Assert.Equal(1, PlayerPrefs.GetInt("controlIsHard"));
		Assert.Equal(AnalyticsGameMode.mode2, AnalyticsManager.game_mode);
		Assert.Equal("Start_book_menu", Find("Book_menu").GetComponent<Animator>().State);
		Assert.False(Find("LangPanel").activeSelf);
		Assert.False(Find("SettingsOverflowHolder").activeSelf);
		Assert.True(Find("WayScene1").transform.GetChild(2).gameObject.activeSelf);
		Assert.False(Find("WayScene2").transform.GetChild(0).gameObject.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AgeFourIsTheHardControl()
	{
		Load("MainMenu");
		Engine.Tap("ButtonAge4");
		Assert.Equal(0, PlayerPrefs.GetInt("controlIsHard", 5));
		Assert.Equal(AnalyticsGameMode.mode5, AnalyticsManager.game_mode);
	}

	[Fact]
	public void PassedLevelIsBrightAndTheNextLevelDimAndPulsing()
	{
		PlayerPrefs.SetInt("Scene1_passed", 1);
		PlayerPrefs.SetInt("Scene2", 1);
		Load("MainMenu");
		float scale = Find("Scene_2").transform.localScale.x;
		Engine.Run(0.3f);
		Assert.Equal(1f, Find("Scene1_photoPos").GetComponent<SpriteRenderer>().color.a, 3);
		Assert.Equal(50f / 255f, Find("Scene2_photoPos").GetComponent<SpriteRenderer>().color.a, 3);
		Assert.True(Find("Scene_2").transform.localScale.x > scale);
		Assert.False(Find("Scene_5").GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void LevelTapInTheMapSwitchesToThatScene()
	{
		OpenMap();
		Engine.Tap("Scene_1");
		Engine.Run(2f);
		Assert.Equal("Scene1", Active);
	}

	[Fact]
	public void LevelTapBeforeTheMapDoesNothing()
	{
		Load("MainMenu");
		Engine.Tap("Scene_1");
		Engine.Run(2f);
		Assert.Equal("MainMenu", Active);
	}

	[Fact]
	public void PaidLevelOpensThePurchaseDialogueAndStaysLocked()
	{
		OpenMap();
		Engine.Tap("Scene_3");
		Engine.Run(1f);
		Assert.True(PlayerPrefs.HasKey("TimeString"));
		Assert.Equal(1f, Find("PurchaseDialogue").transform.localScale.x, 3);
		Engine.Tap("BuyButton");
		Engine.Run(1f);
		Engine.Tap("CloseButton");
		Engine.Tap("Scene_3");
		Engine.Run(1f);
		Assert.False(Find("Scene_3").GetComponent<MapItem_Chargeable>().isPurchased);
		Assert.Equal("MainMenu", Active);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void IdleMapLoadsTheNextLevelAfterTenSeconds()
	{
		OpenMap();
		Engine.Run(9f);
		Assert.Equal("MainMenu", Active);
		Engine.Run(3f);
		Assert.Equal("Scene1", Active);
	}

	[Fact]
	public void ReturnPhotoFliesIntoItsPlaceAndIsHidden()
	{
		MainMenuController.sIsReturnPhotoNeed = true;
		MainMenuController.sScenePhotoName = "Scene1";
		Load("MainMenu");
		var photo = Find("Scene1_isPhoto");
		Assert.True(photo.activeSelf);
		Engine.Run(4f);
		Assert.True(Vector3.Distance(photo.transform.position, Find("Scene1_photoPos").transform.position) < 0.5f);
		Engine.Run(3.5f);
		Assert.False(photo.activeSelf);
		Assert.False(MainMenuController.sIsReturnPhotoNeed);
	}

	[Fact]
	public void CharacterWalksToANamedObjectTalksAndReportsItsAnimationEnd()
	{
		Load("MainMenu");
		var george = Find("George").GetComponent<PlayerController>();
		var animator = george.GetComponent<Animator>();
		george.Walk("Way_Pepa");
		Engine.Run(0.1f);
		Assert.True(george.WalkCheck());
		Assert.True(animator.GetBool("Walk"));
		Engine.Run(5f);
		Assert.False(animator.GetBool("Walk"));
		Assert.Equal((Vector2)Find("Way_Pepa").transform.position, (Vector2)george.transform.position);
		Assert.True(george.Talk("hp-1"));
		Assert.True(animator.GetBool("IdleTalking"));
		Engine.Run(1.5f);
		Assert.False(george.Talk("hp-1") && george.Talk("hp-1"));
		bool ended = false;
		PlayerController.OnAnimationEnded += () => ended = true;
		george.CallAnimEnded();
		Assert.True(ended);
	}

	[Fact]
	public void CharacterMadeSmallerOnOneWalkRegainsItsSizeOnTheNext()
	{
		Load("NotifyTest");
		var walker = new GameObject("Walker", typeof(Animator)).AddComponent<PlayerController>();
		new GameObject("Far").transform.position = new Vector3(10f, 0f, 0f);
		new GameObject("Near").transform.position = new Vector3(9f, 0f, 0f);
		walker.Walk("Far", 0.5f);
		Engine.Run(3f);
		Assert.True(walker.transform.localScale.x < 0.9f);
		walker.Walk("Near");
		Engine.Run(1f);
		Assert.False(walker.WalkCheck());
		Assert.Equal(1f, walker.transform.localScale.x, 3);
	}

	[Fact]
	public void StoryCameraMovesToItsTarget()
	{
		Load("NotifyTest");
		var cam = new GameObject("Camera", typeof(Camera)).AddComponent<CameraController>();
		cam.SetTarget(4f, 0f);
		cam.SetScale(3f);
		cam.AllowMove(true);
		Engine.Run(0.2f);
		Assert.True(cam.IsCameraInMoveNow());
		Engine.Run(10f);
		Assert.False(cam.IsCameraInMoveNow());
		Assert.Equal(3f, cam.curCamera.orthographicSize, 1);
	}

	[Fact]
	public void HudSwitchesTheMusicAndExitsToTheMenu()
	{
		Load("NotifyTest");
		SceneTable.AddHud(SceneTable.AddCanvas());
		Engine.Step();
		Engine.Tap("ButtonSound");
		Assert.False(StaticParams.isMusic);
		Assert.Equal(1, PlayerPrefs.GetInt("isMusic"));
		Assert.False(Find("SoundOn").GetComponent<UnityEngine.UI.Image>().enabled);
		Engine.Tap("ButtonMenu");
		Assert.Equal("ButtonMenu", Find("Menu").GetComponent<Animator>().State);
		Engine.Tap("ButtonExit");
		Engine.Run(3f);
		Assert.Equal("MainMenu", Active);
	}
}
