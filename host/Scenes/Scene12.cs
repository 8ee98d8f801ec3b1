// Scene12: the ice-cream bar. Each of the family orders at "WayPointOrder"; the raccoon "Racoon_papa" serves.
// The scene's ingredients are named by their IngredientType: the cones under "podstavkaAllIcecreams", the
// ice creams in the machine (levers "Lever_<type>", stops "PodstavkaTrain_<type>"), the syrups and the
// toppings. A tapped cone's Resources copy ("Scene12/<type>": the cup with "iceCream", "Sirop" and the
// "FineryPos_<topping>" places) rides the train "PodstavkaTrain"; the cloud "cloud1_ctrlr_" shows each step.
using System;
using UnityEngine;

namespace Host
{
	public static partial class SceneTable
	{
		static void Scene12()
		{
			MainCamera();
			AddHud(AddCanvas());
			AddFoto();
			AddWearers(AddFamily(-10f, -3f));
			var racoon = Obj("Racoon_papa", null, 0f, 0f, typeof(SpriteRenderer), typeof(Animator)).AddComponent<PlayerController>();
			racoon.playerType = PlayerType.other;
			string[] points = { "WayPointOrder", "WayPointOrder (1)", "WayPointOrder (2)", "WayPointOrder (3)", "WayPointOrder2" };
			for (int i = 0; i < points.Length; i++)
				Obj(points[i], null, new[] { -3f, 1f, 4f, 6f, 8f }[i], -3f);
			for (int i = 0; i < 4; i++)
				Obj("Pos_" + new[] { "Pepa", "George", "Mama", "Papa" }[i] + "1", null, -2f + 1.5f * i, -3f);
			Obj("Pos_Racoon_papa", null, -3f, 0f);
			Obj("Pos_Racoon_papa (1)", null, 1f, 0f);
			Obj("Pos_Racoon_papa (2)", null, 4f, 0f);
			Obj("CloudPos", null, -2f, 3.5f);
			Obj("CloudPos (1)", null, 1f, 3.5f);
			Obj("CloudPos (2)", null, 4f, 3.5f);
			Obj("cloud_base", null, -2f, 3.5f);
			var cloud = Obj("cloud1_ctrlr_", null, -2f, 3.5f, typeof(SpriteRenderer), typeof(Animator));
			Obj("CloudEntityPos", cloud.transform, 0f, 0f);
			Obj("PodstavkaTrain", null, -6f, -2f, typeof(SpriteRenderer), typeof(DragGame_Child));
			Obj("PodstavkaTrain_zeroPos", null, -2f, -2f);
			Obj("RojokSiropPos", null, 3f, -2f);
			Obj("FineryPosForPodstavka", null, 5.5f, -2f);
			Sprite("IceCreamPlace", null, 0.5f, 0.8f, 0.5f).GetComponent<BoxCollider2D>().enabled = false;
			var cones = Obj("podstavkaAllIcecreams", null, 0f, 0f);
			var scene = Obj("Scene12", null, 0f, 0f, typeof(Scene12)).GetComponent<Scene12>();
			var lists = new[] { scene.list_rojok, scene.list_icecream, scene.list_syrup, scene.list_finery };
			foreach (IngredientType type in Enum.GetValues(typeof(IngredientType)))
			{
				int kind = (int)type / 4, n = (int)type % 4;
				float x = new[] { -4.5f, -1f, 2.5f, 5f }[kind] + n, y = new[] { -1f, 2f, 2f, 0.5f }[kind];
				var item = Sprite(type.ToString(), kind == 0 ? cones.transform : null, x, y, 0.8f);
				item.AddComponent<DragGame_Child>();
				var ingredient = item.AddComponent<Scene12_Ingredient>();
				ingredient.currentIngreientBaseType = (IngredientBaseType)kind;
				ingredient.currentIngredientType = type;
				// Pepa names them with the clips after "hp-86" (ice cream), "hp-91" (cone), "hp-96" (syrup), "hp-101" (topping).
				lists[kind].Add(new Ingredient { ingredientType = type, phrase = "hp-" + (87 + 5 * new[] { 1, 0, 2, 3 }[kind] + n) });
				if (kind == 1)
				{
					Obj("Lever_" + type, null, x, y + 1f, typeof(Animator));
					Obj("PodstavkaTrain_" + type, null, x, -2f);
				}
				if (kind == 1 || kind == 2)
					Obj("IcecreamEffect_" + type, null, x, y - 1f, typeof(SpriteRenderer)).SetActive(false);
				var prefab = ResourcePrefab("Scene12/" + type, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Scene12_Ingredient));
				prefab.GetComponent<Scene12_Ingredient>().currentIngredientType = type;
				prefab.GetComponent<Scene12_Ingredient>().currentIngreientBaseType = kind == 0 ? IngredientBaseType.IceCreamCup : (IngredientBaseType)kind;
				if (kind == 0 || kind == 3)
					ResourcePrefab("Scene12/" + type, typeof(DragGame_Child));
				if (kind == 0 && prefab.transform.childCount == 0)
				{
					ResourcePrefab("Scene12/" + type, typeof(Animator), typeof(Entity)).GetComponent<Entity>().entityPart = EntityPart.Hand;
					Asset("iceCream", prefab.transform, 0f, 0.5f, typeof(SpriteRenderer));
					Asset("Sirop", prefab.transform, 0f, 0.7f, typeof(SpriteRenderer));
					for (int f = 12; f < 16; f++)
						Asset("FineryPos_" + (IngredientType)f, prefab.transform, 0f, 1f, typeof(SpriteRenderer));
				}
			}
			cones.SetActive(false);
		}
	}
}
