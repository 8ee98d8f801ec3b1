// Story scenes 7, 8, 10 and 12 played by input to their photos: dressing the family (and the clothes worn
// again in Scene9), collecting the wanted foods on the walk, the springboard jumps, the ice-cream orders;
// and the answers to a wrong thing, a non-wanted food and a wrong ingredient.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Scenes7to12Tests : GameTest
{

	/// Runs frames until the condition holds (false after the time is up).

	/// The things the cloud shows, once the character's dressing has begun.
	static string[] Cloud(string who)
	{
		Assert.True(RunUntil(() => Scene7.instance.game && Scene7.instance.currentActivePlayer.name == who, 20f));
		return Engine.Find("cloud1_ctrlr_").GetComponentsInChildren<SpriteRenderer>().Where(r => r.name != "cloud1_ctrlr_").Select(r => r.name).ToArray();
	}

	static GameObject Thing(string name) { return UnityEngine.Object.FindObjectsOfType<Entity>().First(e => e.name == name).gameObject; }

	[Fact]
	public void Scene7_EachCharacterPutsOnTheWantedThings_ThenPhoto_AndScene9WearsThem()
	{
		Load("Scene7");
		string dress = null;
		foreach (var who in new[] { "Pepa", "George", "Hippo_mama", "Hippo_papa" })
		{
			var wanted = Cloud(who);
			Assert.Equal(2, wanted.Length);
			dress = dress ?? wanted[0];
			foreach (var name in wanted)
			{
				Engine.Tap(Thing(name));
				Engine.Run(0.3f);
				Assert.Equal(who, Thing(name).transform.parent.parent.name);
			}
		}
		Assert.True(RunUntil(() => PlayerPrefs.GetInt("Scene8") == 1, 20f));
		Assert.Equal(1, PlayerPrefs.GetInt("Scene6_passed"));
		Assert.Empty(Engine.Exceptions);
		Load("Scene9");
		Assert.Contains(Engine.Find("Pepa").GetComponentsInChildren<Transform>(), t => t.name == dress);
	}

	[Fact]
	public void Scene7_ThingNotWanted_IsAnsweredAndStaysInTheWardrobe()
	{
		Load("Scene7");
		var wanted = Cloud("Pepa");
		var other = UnityEngine.Object.FindObjectsOfType<Entity>().First(e => !wanted.Contains(e.name)).gameObject;
		var hanger = other.transform.parent;
		Engine.Tap(other);
		Assert.True(Playing("hp-38", "hp-39", "hp-40", "hp-48", "hp-49", "hp-50", "hp-51"));
		Engine.Run(1f);
		Assert.Equal(hanger, other.transform.parent);
		Assert.True(Scene7.instance.game);
		Assert.True(RunUntil(() => Playing("hp-52"), 10f));
		Assert.Empty(Engine.Exceptions);
	}

	/// Scene8 (started as the host starts it, after the first scene's CytarenSdk) up to the walk: the
	/// difficulty chosen with the button, the menu book's clip events sent.
	static string[] Scene8Walk(string button)
	{
		Host.SceneTable.MakePersistentObjects();
		Load("Scene8");
		Assert.True(RunUntil(() => Engine.Find("PanelObj").activeInHierarchy, 8f));
		Assert.True(RunUntil(() => Playing("mp_add_2"), 3f));
		Engine.Tap(button);
		Assert.True(RunUntil(() => Engine.Find("Food_Menu_book").activeInHierarchy, 5f));
		var book = Engine.Find("Food_Menu_book");
		Engine.SendEvent(book, "ShowWantedFoodInMenu");
		Engine.Run(4f);
		Engine.SendEvent(book, "MenuCloseEvent");
		Assert.False(Engine.Find("PanelObj").activeInHierarchy);
		var wanted = Scene8_Podnos.instance.list_WantedFood.Select(w => w.currentWantedFood_Source.name).ToArray();
		Assert.Equal(wanted, Enumerable.Range(1, 6).Select(i => Engine.Find("WantedFood_FoodPos_" + i).transform.GetChild(0).name));
		return wanted;
	}

	/// A food still on a table that George has passed and the camera shows.
	static Scene8_Food OnTable(Func<Scene8_Food, bool> which)
	{
		float george = Engine.Find("George").transform.position.x, cam = Camera.main.transform.position.x;
		return UnityEngine.Object.FindObjectsOfType<Scene8_Food>().FirstOrDefault(f => f.currentState == FoodState.onStol && f.transform.position.x < george && f.transform.position.x > cam - 8f && which(f));
	}

	[Fact]
	public void Scene8_EasyThroughTheVideo_TrayAndGeorgeCollectTheSixFoods_ThenPhoto()
	{
		string[] wanted = Scene8Walk("ButtonEasy");
		Assert.Equal(6, wanted.Distinct().Count());
		var podnos = Scene8_Podnos.instance;
		Func<string, bool> collected = n => podnos.list_WantedFood.First(w => w.currentWantedFood_Source.name == n).isCollected;
		bool tookBack = false;
		Assert.True(RunUntil(() =>
		{
			var food = OnTable(f => wanted.Contains(f.name) && !collected(f.name));
			if (food != null) Engine.Tap(food.gameObject);
			var onTray = podnos.list_PodnosFoodPlace.Select(p => p.currentFood).FirstOrDefault(f => f && f.currentState == FoodState.onPodnos);
			if (!tookBack && onTray != null)
			{
				tookBack = true;
				Engine.Tap("Podnos");
				Engine.Run(1.5f);
				Engine.Tap(onTray.gameObject);
				Assert.False(collected(onTray.name));
				Assert.False(podnos.list_PodnosFoodPlace.Any(p => p.currentFood == onTray));
				Engine.Tap("Close");
			}
			return PlayerPrefs.GetInt("Scene9") == 1;
		}, 120f));
		Assert.Contains("Play joy", Engine.Find("George").GetComponent<Animator>().History);
		Assert.Equal(1, PlayerPrefs.GetInt("Scene8_passed"));
		Assert.Empty(Engine.Exceptions);
		Engine.Run(1.5f);
		Assert.NotEqual("Scene8", Active);
	}

	[Fact]
	public void Scene8_Hard_FoodNotWantedIsAnsweredAndGoesBackToItsTable()
	{
		string[] wanted = Scene8Walk("ButtonHard");
		Scene8_Food food = null;
		Assert.True(RunUntil(() => (food = OnTable(f => !wanted.Contains(f.name))) != null, 120f));
		var slot = food.transform.parent;
		Engine.Tap(food.gameObject);
		Assert.True(Playing("hp-17", "hp-18", "hp-38", "hp-39", "hp-40"));
		Engine.Run(3f);
		Assert.Equal(slot, food.transform.parent);
		Assert.Equal(FoodState.none, food.currentState);
		Assert.DoesNotContain(Scene8_Podnos.instance.list_PodnosFoodPlace, p => p.currentFood == food);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void Scene8_Hard_FoodThePlayerTookBeforeGeorgeIsLeftByHim()
	{
		Scene8Walk("ButtonHard");
		var george = Engine.Find("George").transform;
		for (int i = 0; i < 40 * 60; i++)
		{
			var food = UnityEngine.Object.FindObjectsOfType<Scene8_Food>().FirstOrDefault(f => f.currentState == FoodState.onStol && !f.isThisWantedFood && f.transform.position.x > george.position.x && f.transform.position.x < george.position.x + 3f);
			if (food != null) Engine.Tap(food.gameObject); else Engine.Step();
		}
		Assert.DoesNotContain("Play joy", george.GetComponent<Animator>().History);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void Scene7_WardrobeDraggedALittleAndHeldStill_StaysWhereTheFingerLeftIt()
	{
		Load("Scene7");
		Engine.Run(2f);
		var hanger = Engine.Find("Hanger_6").transform;
		Vector3 from = Camera.main.WorldToScreenPoint(new Vector3(0f, -4f, 0f)), to = Camera.main.WorldToScreenPoint(new Vector3(0.3f, -4f, 0f));
		float x = hanger.position.x;
		Engine.Swipe(new[] { from }.Concat(Enumerable.Repeat(to, 90)).ToArray());
		Assert.InRange(hanger.position.x - x, 0.25f, 0.4f);
		Assert.Empty(Engine.Exceptions);
	}

	/// Scene10 up to the first run, after the tutorial's pause: the finger shown, the button tapped.
	static void Scene10Tutorial()
	{
		Load("Scene10");
		var button = Engine.Find("ButtonPauseTutorial").GetComponent<UnityEngine.UI.Button>();
		Assert.True(RunUntil(() => button.gameObject.activeInHierarchy && button.interactable, 12f));
		Assert.Equal("Finger", Engine.Find("Finger").GetComponent<Animator>().State);
		Engine.Tap(button.gameObject);
	}

	[Fact]
	public void Scene10_FourJumpsScoreTheShownSwipes_PodiumByPoints_ThenPhoto()
	{
		Scene10Tutorial();
		var task = Engine.Find("TaskRaw").GetComponent<Animator>();
		for (int jump = 0; jump < 4; jump++)
		{
			Assert.True(RunUntil(() => task.State != null && task.State.Length > "TaskRaw".Length, 30f));
			Engine.Drag(Engine.Find("JoyBase_"), Engine.Find("Swipe" + task.State.Substring("TaskRaw".Length)));
			Assert.True(task.GetBool("done"));
			Assert.True(RunUntil(() => task.State == "TaskRaw", 15f));
		}
		Assert.True(RunUntil(() => PlayerPrefs.GetInt("Scene11") == 1, 40f));
		Assert.Equal(1, PlayerPrefs.GetInt("Scene9_passed"));
		var family = UnityEngine.Object.FindObjectsOfType<PlayerController>();
		int[] podium = Enumerable.Range(1, 4).Select(i => int.Parse(Engine.Find("TextPoints_" + i).GetComponent<TextMesh>().text)).ToArray();
		Assert.Equal(podium.OrderByDescending(p => p), podium);
		Assert.True(podium[3] >= 10);
		Assert.Equal(podium[0], (int)family.Single(pc => pc.transform.position == Engine.Find("PedistalPos_1").transform.position).points);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void Scene10_AgeTwo_TrickIsDoneForThePlayerInFlight()
	{
		PlayerPrefs.SetInt("controlIsHard", 1);
		Scene10Tutorial();
		var mama = Engine.Find("Hippo_mama").GetComponent<Animator>();
		Assert.True(RunUntil(() => mama.History.Contains("SetInteger flyState 1"), 10f));
		Assert.DoesNotContain("SetInteger Kulbits 0", mama.History);
		Engine.Run(3.1f);
		Assert.Contains("SetInteger Kulbits 0", mama.History);
		Assert.Empty(Engine.Exceptions);
	}

	/// The ingredient the cloud shows once the next step waits for its tap (the order's talk skipped by a tap).
	static string Wanted12()
	{
		int frame = 0;
		Assert.True(RunUntil(() => Scene12.instance.gameEasy || (++frame % 30 == 0 && Engine.Tap("Pos_Racoon_papa") && false), 40f));
		return Engine.Find("CloudEntityPos").transform.GetChild(0).name.Replace("(Clone)", "");
	}

	[Fact]
	public void Scene12_FourOrdersBuiltOnTheTrainAndHanded_ThenPhotoAndGameCompleted()
	{
		Load("Scene12");
		foreach (var who in new[] { "George", "Hippo_mama", "Hippo_papa", "Pepa" })
		{
			string cone = Wanted12();
			Engine.Tap(cone);
			Engine.Run(1f);
			var built = Engine.Find("PodstavkaTrain").transform.Find(cone + "(Clone)");
			for (int step = 0; step < 3; step++)
			{
				Engine.Tap(Wanted12());
				Assert.True(Playing("hp-41", "hp-42", "hp-43", "hp-44", "hp-45", "hp-46", "hp-47"));
			}
			Assert.True(RunUntil(() => built.parent == Engine.Find(who).transform.Find("EntityPos_Hand"), 20f));
			Assert.Equal("Sirop", built.GetComponent<Animator>().State);
			Assert.Equal(1, built.GetComponentsInChildren<Scene12_Ingredient>().Count(i => i.currentIngreientBaseType == IngredientBaseType.finery));
		}
		Assert.True(RunUntil(() => PlayerPrefs.GetInt("Scene11") == 1, 30f));
		Assert.Equal(1, PlayerPrefs.GetInt("Scene12_passed"));
		Assert.Equal(1, PlayerPrefs.GetInt("GameFullyCompleted"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void Scene12_WrongConeIsNotTaken_TheRightOneGoesOnTheTrain()
	{
		Load("Scene12");
		string cone = Wanted12();
		var train = Engine.Find("PodstavkaTrain").transform;
		Engine.Tap(UnityEngine.Object.FindObjectsOfType<Scene12_Ingredient>().First(i => i.currentIngreientBaseType == IngredientBaseType.rojok && i.name != cone).gameObject);
		Engine.Run(1f);
		Assert.Equal(0, train.childCount);
		Assert.True(Scene12.instance.gameEasy);
		Engine.Tap(cone);
		Assert.True(Playing("hp-41", "hp-42", "hp-43", "hp-44", "hp-45", "hp-46", "hp-47"));
		Engine.Run(1f);
		Assert.Equal(cone + "(Clone)", train.GetChild(0).name);
		Assert.Empty(Engine.Exceptions);
	}
}
