// The drag game (DragGame, DragGame_Child, DragGame_Parent) on a small scene of its own: one part, the parent it
// matches and another parent; hard mode drags, easy mode taps, the helper and the end.
using UnityEngine;
using Xunit;

public class DragGameTests : GameTest
{
	class HardGame : DragGame { void Update() { UpdateHard(); } }
	class EasyGame : DragGame { void Update() { UpdateEasy(); } }

	DragGame_Child placed;
	int wrong, returned, helpers;
	bool finished;

	/// Loads a scene with the part "part" (number 1) at x -3, its parent "right" at x 3, the parent "other" (number 2) above.
	DragGame_Child Setup<T>() where T : DragGame
	{
		Engine.DefineScene("DragTest", 200, () =>
		{
			var cam = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
			cam.transform.position = new Vector3(0f, 0f, -10f);
			Box("part", -3f, 0f).AddComponent<DragGame_Child>().number = 1;
			Box("right", 3f, 0f).AddComponent<DragGame_Parent>().number = 1;
			Box("other", 0f, 3f).AddComponent<DragGame_Parent>().number = 2;
			new GameObject("game", typeof(T));
		});
		Load("DragTest");
		DragGame.OnDropCorrect += (c, p) => placed = c;
		DragGame.OnDropWrong += (c, p) => wrong++;
		DragGame.OnReturnedBack += c => returned++;
		DragGame.OnGameFinished += () => finished = true;
		DragGame.OnHelperFirst += () => helpers++;
		DragGame.OnHelperSecond += () => helpers++;
		var game = Object.FindObjectOfType<T>();
		game.OverrideLevelParams(1, false, null);
		game.StartGame();
		return Engine.Find("part").GetComponent<DragGame_Child>();
	}

	static GameObject Box(string name, float x, float y)
	{
		var go = new GameObject(name, typeof(SpriteRenderer), typeof(BoxCollider2D));
		go.transform.position = new Vector3(x, y, 0f);
		return go;
	}

	[Fact]
	public void Hard_DropOnAnotherParentReturnsThePart_OnItsParentPlacesIt()
	{
		var part = Setup<HardGame>();
		Engine.Drag("part", "other");
		Engine.Run(2f);
		Assert.Equal((1, 1), (wrong, returned));
		Assert.Equal(DragGame_Child_State.defaultState, part.currentState);
		Assert.True(Vector2.Distance(part.transform.position, new Vector2(-3f, 0f)) < 0.05f);
		Engine.Drag("part", "right");
		Engine.Run(2f);
		Assert.Equal(part, placed);
		Assert.Equal(DragGame_Child_State.dropCorrect, part.currentState);
		Assert.True(Vector2.Distance(part.transform.position, new Vector2(3f, 0f)) < 0.01f);
		Assert.True(finished);
	}

	[Fact]
	public void Easy_TapPlacesThePartOnItsParent_HelperAfterItsDelay()
	{
		var part = Setup<EasyGame>();
		Engine.Run(5.1f);
		Assert.Equal(1, helpers);
		Engine.Tap("part");
		Engine.Run(2f);
		Assert.Equal(part, placed);
		Assert.True(Vector2.Distance(part.transform.position, new Vector2(3f, 0f)) < 0.01f);
		Assert.True(finished);
		Assert.Empty(Engine.Exceptions);
	}
}
