// Scene8: the food walk. The camera carries Scene8 (it follows George) and the screen-fixed parts: the
// menu book "Food_Menu_book", the wanted row "WantedFood_FoodPos_n"/"WantedFood_OK_n", the opened tray
// "FoodTable" (FoodPos_n, "Close") and "TrashPoint". The family ("Peppa", George, Hippo_mama, Hippo_papa)
// walks right; papa pushes the cart "Telega_" with the tray "Podnos". Tables (Scene8_Table, food_1..6) hold
// the food prefabs (Scene8_Food on the table, a "Helper" glow). The difficulty panel has ButtonEasy and
// ButtonHard. The book's clip events come by `send Food_Menu_book ShowWantedFoodInMenu` and
// `send Food_Menu_book MenuCloseEvent`.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// The menu book's clip events: opened, the tray shows the wanted foods; closed, Scene8 gets the book.
	public class MenuBookClipEvents : MonoBehaviour
	{
		public void ShowWantedFoodInMenu() { Scene8_Podnos.instance.ShowWantedFoodInMenu(); }
		public void MenuCloseEvent() { Scene8.instance.MenuCloseEvent(gameObject); }
	}

	public static partial class SceneTable
	{
		static readonly string[] s_foods = { "Burger", "Pizza", "Apple", "Banana", "Cake", "Juice", "Cheese", "Fish" };

		static void Scene8()
		{
			var cam = MainCamera().transform;
			var scene = cam.gameObject.AddComponent<Scene8>();
			var canvas = AddCanvas();
			AddHud(canvas);
			AddFoto();
			var family = AddWearers(AddFamily(-4f, -2f));
			family[0].name = "Peppa";
			var telega = Obj("Telega_", family[3].transform, 1f, 0f, typeof(SpriteRenderer), typeof(Animator), typeof(Telega));
			var podnos = Sprite("Podnos", telega.transform, 0f, 0.8f, 1.2f);
			podnos.AddComponent<Scene8_Podnos>();
			for (int i = 1; i <= 6; i++)
				Obj("FoodPos_" + i, podnos.transform, -0.4f + 0.4f * ((i - 1) % 3), 0.2f * ((i - 1) / 3));
			OnScreen("TrashPoint", cam, 0f, -8f);
			var table = OnScreen("FoodTable", cam, 0f, 0f, typeof(SpriteRenderer), typeof(Scene8_FoodTable));
			for (int i = 1; i <= 6; i++)
				Obj("FoodPos_" + i, table.transform, -3.75f + 1.5f * (i - 1), 0f);
			Sprite("Close", table.transform, 5f, 3f);
			table.SetActive(false);
			var book = OnScreen("Food_Menu_book", cam, 0f, 0f, typeof(SpriteRenderer), typeof(Animator), typeof(MenuBookClipEvents));
			for (int i = 1; i <= 6; i++)
			{
				Obj("Food_Menu_food_" + i, book.transform, -1f + 2f * ((i - 1) % 2), 2f - 1.5f * ((i - 1) / 2));
				OnScreen("WantedFood_FoodPos_" + i, cam, -6f + 1.2f * (i - 1), 4f);
				OnScreen("WantedFood_OK_" + i, cam, -5.6f + 1.2f * (i - 1), 3.6f, typeof(SpriteRenderer)).SetActive(false);
			}
			book.SetActive(false);
			var panel = UI("DifficultyPanel", canvas, typeof(Scene8_DifficultyPanel));
			var panelObj = UI("PanelObj", panel.transform, typeof(Image));
			UI("ButtonEasy", panelObj.transform, typeof(Image), typeof(Button));
			UI("ButtonHard", panelObj.transform, typeof(Image), typeof(Button));
			var tablePrefab = Asset("Table", null, 0f, 0f, typeof(SpriteRenderer), typeof(Scene8_Table));
			var sceneTable = Obj("Table", null, 8f, 0f, typeof(SpriteRenderer), typeof(Scene8_Table));
			for (int i = 1; i <= 6; i++)
			{
				Asset("food_" + i, tablePrefab.transform, -2.5f + (i - 1), 0.5f);
				Obj("food_" + i, sceneTable.transform, -2.5f + (i - 1), 0.5f);
			}
			foreach (var food in s_foods)
			{
				var prefab = Asset(food, null, 0f, 0f, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Animator), typeof(Scene8_Food));
				prefab.GetComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
				prefab.GetComponent<Scene8_Food>().currentState = FoodState.onStol;
				Asset("Helper", prefab.transform, 0f, 0f, typeof(Animator));
				scene.list_FoodSource.Add(prefab);
			}
			scene.goEelementsSource = tablePrefab;
		}

		/// An object fixed on the screen: a child of the camera, in front of the scene's plane.
		static GameObject OnScreen(string name, Transform cam, float x, float y, params Type[] components)
		{
			var go = Obj(name, cam, x, y, components);
			go.transform.localPosition = new Vector3(x, y, 10f);
			return go;
		}
	}
}
