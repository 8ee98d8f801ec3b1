// The MainMenu scene: the camera with MainMenuController, the map's level elements with their photos
// and paths, the age buttons, the book and photo animators, the four characters, the panels, and the
// channel-SDK objects of the first scene.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class SceneTable
	{
		/// The map's levels in play order (the element's name without "_" is the scene's name); Scene3 is the paid one.
		public static readonly string[] MapLevels = { "Scene_1", "Scene_2", "Scene_3", "Scene_5", "Scene_6", "Scene_8", "Scene_9", "Scene_11", "Scene_11ValleyBall", "Scene_12" };
		public const string PaidLevel = "Scene_3";

		static void MainMenu()
		{
			var cam = MainCamera("Main Camera", typeof(MainMenuController));
			cam.transform.position = new Vector3(0f, 0.58f, -10f);
			cam.orthographicSize = 4.17f;
			var menu = cam.GetComponent<MainMenuController>();

			var book = Obj("Book_menu", null, 0f, 0f, typeof(Animator), typeof(OnAnimatorEvents));
			var page = Obj("List_1", book.transform);
			Obj("PageSideLeft", page.transform).SetActive(false);
			Obj("PageSideRight", page.transform).SetActive(false);
			Obj("SplashPhoto").SetActive(false);
			var foto = Obj("Foto_menu", null, 0f, 0f, typeof(Animator));
			foto.SetActive(false);

			var levels = new MainMenuController.MenuLevelParams[MapLevels.Length];
			for (int i = 0; i < MapLevels.Length; i++)
			{
				string level = MapLevels[i].Replace("_", string.Empty);
				var element = Sprite(MapLevels[i], page.transform, -7f + 3.5f * (i % 5), 2f - 4f * (i / 5), 1.5f);
				Obj(level + "_photoPos", element.transform).AddComponent<SpriteRenderer>();
				var photo = Obj(level + "_isPhoto", null, 0f, -3f);
				photo.AddComponent<SpriteRenderer>();
				photo.SetActive(false);
				var way = Obj("Way" + level, page.transform, element.transform.localPosition.x - 1.5f, element.transform.localPosition.y, typeof(MenuWay));
				for (int d = 0; d < 3; d++) Obj("dot" + d, way.transform, d * 0.5f, 0f).AddComponent<SpriteRenderer>();
				if (MapLevels[i] == PaidLevel)
				{
					var locker = Obj("Locker", element.transform);
					Set(element.AddComponent<MapItem_Chargeable>(), "goLocker", locker);
				}
				levels[i] = new MainMenuController.MenuLevelParams { goSceneElement = element, isChargeable = MapLevels[i] == PaidLevel };
			}

			var characters = new PlayerController[4];
			string[] names = { "Pepa", "George", "Hippo_mama", "Hippo_papa" };
			string[] ways = { "Way_Pepa", "Way_George", "Way_mama", "Way_papa" };
			PlayerType[] types = { PlayerType.pEpa, PlayerType.george, PlayerType.mama, PlayerType.pApa };
			for (int i = 0; i < 4; i++)
			{
				Obj(ways[i], page.transform, -3f + 2f * i, -3.5f);
				var body = Obj(names[i], null, -3f + 2f * i, -3.5f, typeof(SpriteRenderer), typeof(Animator));
				characters[i] = body.AddComponent<PlayerController>();
				characters[i].playerType = types[i];
			}

			var canvas = UI("Canvas", null, typeof(Canvas));
			var age2 = UI("ButtonAge2", canvas.transform, typeof(Image), typeof(Button));
			var age4 = UI("ButtonAge4", canvas.transform, typeof(Image), typeof(Button));
			var age2Anim = UI("ButtonAge2_anim", canvas.transform, typeof(Animator));
			var age4Anim = UI("ButtonAge4_anim", canvas.transform, typeof(Animator));
			var lang = UI("LangPanel", canvas.transform);
			var promo = UI("PromoUIBoxAnimated_Right", canvas.transform);
			var settings = UI("SettingsOverflowHolder", canvas.transform);
			var dialogue = UI("PurchaseDialogue", canvas.transform, typeof(Image), typeof(OBTAVEL.PurchaseDialogue.PurchaseDialogueUI));
			dialogue.transform.localScale = Vector3.zero;
			UI("BuyButton", dialogue.transform, typeof(Image), typeof(Button), typeof(OBTAVEL.PurchaseDialogue.PurchaseMeBuyButton));
			UI("CloseButton", dialogue.transform, typeof(Image), typeof(Button), typeof(OBTAVEL.PurchaseDialogue.PurchaseMeCloseButton));
			AddChannelObjects();

			menu.mas_levelsSequence = levels;
			menu.pepaController = characters[0];
			menu.georgeController = characters[1];
			menu.mamaController = characters[2];
			menu.papaController = characters[3];
			Set(menu, "ButtonAge2", age2.GetComponent<Button>());
			Set(menu, "ButtonAge4", age4.GetComponent<Button>());
			Set(menu, "_age2Animator", age2Anim.GetComponent<Animator>());
			Set(menu, "_age4Animator", age4Anim.GetComponent<Animator>());
			Set(menu, "animBook_Menu", book.GetComponent<Animator>());
			Set(menu, "animFoto", foto.GetComponent<Animator>());
			Set(menu, "PromoUIBoxAnimated_Right", promo);
			Set(menu, "LangPanel", lang);
			Set(menu, "SettingsOverflowHolder", settings);
			UI("HiddenInfoButton", canvas.transform, typeof(Image), typeof(OBTAVEL.HiddenInformation));
		}
	}
}
