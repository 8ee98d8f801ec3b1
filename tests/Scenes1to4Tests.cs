// Story scenes 1 to 4 played by input to their ends: the plane's landing, the taxi photo, paying the price
// with coins (drag and tap, too little / too much / exact), the sofa, the book puzzles and the lift.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Scenes1to4Tests : GameTest
{

	[Fact]
	public void Scene1_PassengersSitAndPhotograph_PlaneLandsThenFadesToScene1End()
	{
		Load("Scene1");
		Engine.Run(5.5f);
		var pepa = Engine.Find("Pepa").GetComponent<Animator>();
		Assert.True(pepa.GetBool("sitIdle"));
		Assert.Equal("photo", pepa.State);
		Assert.Equal("Scene1", Active);
		Engine.SendEvent(Engine.Find("aircraft"), "PlaneOnGround");
		Engine.Run(2f);
		Assert.Equal("Scene1_End", Active);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void Scene1End_TaxiDrivesAndPhotoOpensScene2()
	{
		Load("Scene1_End");
		Engine.Run(8f);
		Assert.Equal(1, PlayerPrefs.GetInt("Scene2"));
		Assert.Equal(1, PlayerPrefs.GetInt("Scene1_passed"));
		Assert.Equal("MainMenu", Active);
		Assert.Empty(Engine.Exceptions);
	}

	/// The price shown as "0 < price" before the first coin.
	static int Price() { return int.Parse(Engine.Find("TextCurrentDeposit").GetComponent<TextMesh>().text.Split('<')[1]); }

	/// The coin of that value lying ready (a paid coin stays on the cash box, its replacement comes in its place).
	static GameObject Coin(int value)
	{
		return Object.FindObjectsOfType<DragGame_Child>().First(c => c.name == "Coin" + value && c.currentState == DragGame_Child_State.defaultState && !c.busyBack).gameObject;
	}

	[Fact]
	public void Scene2_DraggingExactPriceSaysOkAndGoesToScene2End()
	{
		Load("Scene2");
		Engine.Run(3f);
		int left = Price();
		foreach (int value in new[] { 10, 5, 2, 1 })
			for (; left >= value; left -= value)
			{
				Engine.Drag(Coin(value), Engine.Find("Cashbox"));
				Engine.Run(0.5f);
			}
		Assert.Equal("好的", Engine.Find("TextCurrentDeposit").GetComponent<TextMesh>().text);
		Engine.Run(2f);
		Assert.Equal("Scene2_End", Active);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void Scene2_TappedCoins_TooLittleAddsAndRefills_TooMuchIsGivenBack()
	{
		PlayerPrefs.SetInt("controlIsHard", 1);
		Load("Scene2");
		Engine.Run(3f);
		var text = Engine.Find("TextCurrentDeposit").GetComponent<TextMesh>();
		int price = Price(), sum = price == 11 ? 2 : 1;
		Engine.Tap(Coin(sum));
		Engine.Run(1.2f);
		Assert.Equal(sum + " < " + price, text.text);
		Assert.Equal(2, Object.FindObjectsOfType<DragGame_Child>().Count(c => c.name == "Coin" + sum));
		if (sum + 10 < price) { Engine.Tap(Coin(10)); Engine.Run(1.2f); sum += 10; }
		var ten = Coin(10);
		Vector2 home = ten.transform.position;
		Engine.Tap(ten);
		Assert.True(Playing("hp-4", "hp-5"));
		Engine.Run(1.6f);
		Assert.Equal((sum + 10) + " > " + price, text.text);
		Engine.Run(3f);
		Assert.Equal(sum + " < " + price, text.text);
		Assert.True(Vector2.Distance(home, ten.transform.position) < 0.05f);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void Scene2End_FamilyWalksAndPhotoOpensScene3()
	{
		Load("Scene2_End");
		Engine.Run(12f);
		Assert.Equal(1, PlayerPrefs.GetInt("Scene3"));
		Assert.Equal(1, PlayerPrefs.GetInt("Scene2_passed"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void Scene3_FamilySitsOnTheSofaThenScene4()
	{
		Load("Scene3");
		Engine.Run(3.5f);
		Assert.True(Engine.Find("Pepa").GetComponent<Animator>().GetBool("sitIdle"));
		Engine.Run(3f);
		Assert.Equal("Scene4", Active);
		Assert.Empty(Engine.Exceptions);
	}

	static void Solve()
	{
		for (int i = 1; i <= 6; i++)
		{
			Engine.Drag("Piece" + i, "Place" + i);
			Engine.Run(0.5f);
		}
	}

	[Fact]
	public void Scene4_TwoBookPuzzlesThenScene4EndAndTheLift()
	{
		Load("Scene4");
		Engine.SendEvent(Engine.Find("Book"), "AnimEnd");
		Engine.Run(4f);
		Solve();
		Engine.Run(4f);
		Assert.Equal("book_puzzle_2", Engine.Find("Book").GetComponent<Animator>().State);
		Engine.SendEvent(Engine.Find("Book"), "AnimEnd");
		Engine.Run(1f);
		Solve();
		Engine.Run(3f);
		Assert.Equal("Scene4_End", Active);
		Engine.Run(12f);
		Assert.Equal("Scene3Lift", Active);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void Scene4_WrongPlaceIsAnsweredAndThePieceGoesBack_RightPlaceIsPraised()
	{
		Load("Scene4");
		Engine.SendEvent(Engine.Find("Book"), "AnimEnd");
		Engine.Run(4f);
		var piece = Engine.Find("Piece1");
		Vector2 home = piece.transform.position;
		Engine.Drag("Piece1", "Place2");
		Assert.True(Playing("hp-16", "hp-17", "hp-18"));
		Engine.Run(2f);
		Assert.True(Vector2.Distance(home, piece.transform.position) < 0.05f);
		Assert.Equal(DragGame_Child_State.defaultState, piece.GetComponent<DragGame_Child>().currentState);
		Engine.Drag("Piece1", "Place1");
		Assert.True(Playing("hp-13", "hp-14", "hp-15", "hp-21", "hp-41", "hp-42", "hp-43"));
		Assert.Equal(DragGame_Child_State.dropCorrect, piece.GetComponent<DragGame_Child>().currentState);
		Assert.Empty(Engine.Exceptions);
	}
}
