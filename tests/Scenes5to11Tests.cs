// Story scenes 3Lift, 5, 6, 9 and 11 played by input to their ends: the lift's five floors, the hotel doors
// and the trolley's things, the celebration, the family's walk in its kept clothes, the three sand figures
// wiped clean; and the answers to a wrong floor button and a wrong thing.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Scenes5to11Tests : GameTest
{
	static readonly string[] TryAgain = { "hp-38", "hp-39", "hp-40", "hp-48", "hp-49", "hp-50", "hp-51" };

	/// Waits for the round of this floor (its door decoration shown) and the operator's question.
	static void LiftRound(int floor)
	{
		Assert.True(RunUntil(() => Engine.Find("DoorDecoration" + floor).activeSelf, 30f));
		Engine.Run(3f);
	}

	[Fact]
	public void Scene3Lift_FiveRightFloors_ThenPhoto()
	{
		Load("Scene3Lift");
		var lift = Engine.Find("Lift").GetComponent<Animator>();
		int rounds = 0;
		foreach (int floor in new[] { 3, 5, 7, 9, 11 })
		{
			LiftRound(floor);
			Engine.Tap("LiftButton" + floor);
			Assert.Equal(++rounds, Engine.Log.Count(l => l == "correct"));
			Assert.True(RunUntil(() => lift.GetBool("isOpen"), 20f));
			Assert.True(RunUntil(() => !lift.GetBool("isOpen"), 20f));
			Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<PlayerController>(), pc => pc.WalkCheck());
		}
		Assert.True(RunUntil(() => PlayerPrefs.GetInt("Scene5") == 1, 40f));
		Assert.Equal(1, PlayerPrefs.GetInt("Scene3_passed"));
		Assert.Equal("11", Engine.Find("FloorNumber").GetComponent<TextMesh>().text);
		Assert.True(RunUntil(() => Active == "MainMenu", 2f));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void Scene3Lift_WrongButton_IsAnsweredAndTheLiftWaits()
	{
		Load("Scene3Lift");
		LiftRound(3);
		Engine.Tap("LiftButton4");
		Assert.True(Playing(TryAgain));
		Engine.Run(5f);
		Assert.False(Logged("correct"));
		Assert.Equal("1", Engine.Find("FloorNumber").GetComponent<TextMesh>().text);
		Assert.False(Camera.main.GetComponent<Animator>().GetBool("move"));
		Assert.Empty(Engine.Exceptions);
	}

	/// Waits until the family stops at the door numbered n and returns it.
	static Scene5_Door Door(int n)
	{
		var door = UnityEngine.Object.FindObjectsOfType<Scene5_Door>().Single(d => d.transform.root.GetComponentInChildren<TextMesh>().text == n.ToString());
		Assert.True(RunUntil(() => Engine.Find("Pepa").transform.position.x >= door.transform.position.x, 20f));
		Engine.Run(0.2f);
		return door;
	}

	static bool AsksForThing(Scene5_Door door) { return door.thisDoorType != DoorType.hippo && door.thisDoorType != DoorType.reserved; }

	[Fact]
	public void Scene5_EachDoorTapped_WantedThingPicked_ThenPhoto()
	{
		Load("Scene5");
		int picked = 0;
		for (int n = 1; n <= 6; n++)
		{
			var door = Door(n);
			Engine.Tap(door.gameObject);
			Assert.True(Logged("Clicked On Door " + door.thisDoorType));
			if (!AsksForThing(door)) continue;
			Engine.Run(4f);
			Engine.Tap(door.myWantedThing.thingName);
			Assert.Equal(++picked, Engine.Log.Count(l => l == "CORRECT CHOICE"));
			Assert.True(RunUntil(() => Vector2.Distance(door.myWantedThing.goSceneThing.transform.position, door.myWantedThingTransform.position) < 0.05f, 3f));
		}
		Assert.True(RunUntil(() => PlayerPrefs.GetInt("Scene6") == 1, 20f));
		Assert.Equal(1, PlayerPrefs.GetInt("Scene5_passed"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void Scene5_AsManyThingsAsDoors_EachDoorGetsItsOwn()
	{
		SceneManager.LoadScene("Scene5");
		Scene5.instance.list_Scene5_PodnosParams.RemoveAt(5);
		Engine.Step();
		var things = UnityEngine.Object.FindObjectsOfType<Scene5_Door>().Where(d => d.myWantedThing != null).Select(d => d.myWantedThing.thingName);
		Assert.Equal(5, things.Distinct().Count());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void Scene5_HintAfterFiveSeconds_WrongThingAnswered()
	{
		Load("Scene5");
		var door = Door(1);
		if (!AsksForThing(door))
		{
			Engine.Tap(door.gameObject);
			door = Door(2);
		}
		Assert.True(RunUntil(() => Playing("hp-24"), 5.5f));
		Engine.Tap(door.gameObject);
		Engine.Run(4f);
		Engine.Tap(Host.SceneTable.Scene5Things.First(t => t != door.myWantedThing.thingName));
		Assert.True(Playing("hp-16", "hp-17", "hp-18"));
		Assert.False(Logged("CORRECT CHOICE"));
		Engine.Run(3f);
		Engine.Tap(door.myWantedThing.thingName);
		Assert.True(Logged("CORRECT CHOICE"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void Scene6_Celebration_FadesToScene7()
	{
		Load("Scene6");
		Assert.True(RunUntil(() => Active == "Scene7", 15f));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void Scene9_FamilyInKeptClothesWalks_ThenScene10()
	{
		PlayerPrefs.SetString("Entity_pEpa_Head", "Crown");
		Load("Scene9");
		var pepa = Engine.Find("Pepa");
		Assert.Contains(pepa.GetComponentsInChildren<Transform>(), t => t.name == "Crown");
		Assert.True(RunUntil(() => pepa.transform.position == Engine.Find("PepaWalkPoint").transform.position, 10f));
		Assert.True(RunUntil(() => Active == "Scene10", 10f));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void Scene11_ThreeFiguresWiped_HintWhileIdle_ThenPhoto()
	{
		Load("Scene11");
		var dust = Engine.Find("Dust");
		for (int round = 1; round <= 3; round++)
		{
			Assert.True(RunUntil(() => dust.activeSelf && !MaskCamera.Instance.isCleared, 40f));
			if (round == 1)
			{
				Assert.True(RunUntil(() => Playing("hp-80"), 30f));
				Assert.True(RunUntil(() => Playing("hp-81"), 16f));
				Engine.Drag("Dust", "SpadePos");
				Assert.False(MaskCamera.Instance.isCleared);
				Engine.Drag("SpadePosDef", "Dust");
			}
			else Engine.Drag("SpadePosDef", "SpadePos");
			Assert.True(MaskCamera.Instance.isCleared);
		}
		Assert.True(RunUntil(() => Engine.Find("fig4").activeSelf, 30f));
		Assert.True(RunUntil(() => PlayerPrefs.GetInt("Scene11ValleyBall") == 1, 30f));
		Assert.Equal(1, PlayerPrefs.GetInt("Scene11_passed"));
		Assert.Empty(Engine.Exceptions);
	}
}
