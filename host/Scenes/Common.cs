// Pieces the story scenes share: the UI canvas with the AutoFade image that StaticParams.AutoFade finds,
// the in-game HUD (ButtonsIfnGame and the buttons it finds by name), the "Foto" object StaticParams.Photo
// plays, and the family of four (each with its Animator, PlayerController and a sprite).
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class SceneTable
	{
		/// A UI canvas holding the (hidden) AutoFade image that a scene fades in with.
		public static Transform AddCanvas()
		{
			var canvas = UI("Canvas", null, typeof(Canvas));
			UI("AutoFade", canvas.transform, typeof(Image)).SetActive(false);
			return canvas.transform;
		}

		/// The in-game HUD: sound, exit and menu buttons, the sound images and the "Menu" animator.
		public static void AddHud(Transform canvas)
		{
			var menu = UI("Menu", canvas, typeof(Animator));
			foreach (var name in new[] { "ButtonSound", "ButtonExit", "ButtonMenu" })
				UI(name, name == "ButtonMenu" ? canvas : menu.transform, typeof(Image), typeof(Button));
			var sound = menu.transform.Find("ButtonSound");
			UI("SoundOn", sound, typeof(Image));
			UI("SoundOff", sound, typeof(Image));
			menu.AddComponent<ButtonsIfnGame>();
		}

		/// The hidden "Foto" object whose animation StaticParams.Photo plays.
		public static void AddFoto()
		{
			Obj("Foto", null, 0f, 0f, typeof(SpriteRenderer), typeof(Animator)).SetActive(false);
		}

		/// Pepa, George, Hippo_mama and Hippo_papa side by side from x, each a sprite with Animator and PlayerController.
		public static PlayerController[] AddFamily(float x = -3f, float y = -2f, Transform parent = null)
		{
			string[] names = { "Pepa", "George", "Hippo_mama", "Hippo_papa" };
			PlayerType[] types = { PlayerType.pEpa, PlayerType.george, PlayerType.mama, PlayerType.pApa };
			var family = new PlayerController[4];
			for (int i = 0; i < 4; i++)
			{
				var go = Obj(names[i], parent, x + 1.5f * i, y, typeof(SpriteRenderer), typeof(Animator));
				family[i] = go.AddComponent<PlayerController>();
				family[i].playerType = types[i];
				family[i].animPlayer = go.GetComponent<Animator>();
			}
			return family;
		}
	}
}
