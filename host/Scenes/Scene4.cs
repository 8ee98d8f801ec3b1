// Scene4: the book puzzles. The Book's animation (book_anim events Order, AnimEnd, PageSound) opens the
// book; Puzzle1 and then Puzzle2 each hold six pieces (DragGame_Child "PieceN") and their six places
// (DragGame_Parent "PlaceN", same number).
using UnityEngine;

namespace Host
{
	public static partial class SceneTable
	{
		static void Scene4()
		{
			MainCamera();
			var canvas = AddCanvas();
			AddHud(canvas);
			AddFamily(-6f, -3f);
			var book = Obj("Book", null, 0f, 0f, typeof(SpriteRenderer), typeof(Animator));
			var page = Obj("Page", book.transform);
			page.SetActive(false);
			book.AddComponent<book_anim>().one = page;
			for (int p = 1; p <= 2; p++)
			{
				var puzzle = Obj("Puzzle" + p, null);
				for (int i = 1; i <= 6; i++)
				{
					Sprite("Place" + i, puzzle.transform, -1f + 1.1f * ((i - 1) % 3), 2f - 1.1f * ((i - 1) / 3), 1f).AddComponent<DragGame_Parent>().number = i;
					var piece = Sprite("Piece" + i, puzzle.transform, -6f + 1.1f * (i - 1), 3.5f, 0.8f).AddComponent<DragGame_Child>();
					piece.number = i;
				}
				puzzle.SetActive(false);
			}
			Obj("Scene4", null, 0f, 0f, typeof(Scene4));
		}
	}
}
