// Scene7: the dress-up game. The family (each with EntityPlayer, a "CloudPos" and the "EntityPos_<part>"
// places) comes to WayPoint_1 one by one; the wardrobe "Wardrobe" (a ScrollBase of SmoothScroll hangers,
// each holding one Entity: a tappable DragGame_Child with its "Bloom" glow) drifts by; EntityController
// shows the wanted things in the cloud "cloud1_ctrlr_"; then the family leaves by the AwayPoints.
using System;
using UnityEngine;

namespace Host
{
	public static partial class SceneTable
	{
		/// The wardrobe: name, body part and who it fits.
		static readonly (string name, EntityPart part, EntityGenderType gender)[] s_wardrobe =
		{
			("Hat_Straw", EntityPart.Head, EntityGenderType.unisex), ("Crown", EntityPart.Head, EntityGenderType.female), ("Cap", EntityPart.Head, EntityGenderType.male),
			("Tshirt", EntityPart.Body, EntityGenderType.unisex), ("Dress_Red", EntityPart.Body, EntityGenderType.female), ("Shirt_Blue", EntityPart.Body, EntityGenderType.male),
			("Boots", EntityPart.Leg, EntityGenderType.unisex), ("Sandals", EntityPart.Leg, EntityGenderType.female), ("Shorts", EntityPart.Leg, EntityGenderType.male),
			("Umbrella", EntityPart.Hand, EntityGenderType.unisex), ("Bag", EntityPart.Hand, EntityGenderType.female), ("Ball", EntityPart.Hand, EntityGenderType.male),
		};

		static void Scene7()
		{
			MainCamera();
			AddHud(AddCanvas());
			AddFoto();
			foreach (var pc in AddWearers(AddFamily(-6f, -2f)))
				pc.gameObject.AddComponent<DragGame_Parent>();
			Obj("WayPoint_1", null, 0f, -2f);
			string[] who = { "pepa", "george", "mama", "papa" };
			for (int i = 0; i < 4; i++)
			{
				Obj("AwayPoint_" + who[i], null, 3f + 1.5f * i, -2f);
				Obj("AwayPoint_" + who[i] + " (1)", null, 12f + 1.5f * i, -2f);
			}
			var cloud = Obj("cloud1_ctrlr_", null, 0f, 1f, typeof(SpriteRenderer), typeof(Animator));
			Obj("CloudEntityPos_1", cloud.transform, -0.5f, 0f);
			Obj("CloudEntityPos_2", cloud.transform, 0.5f, 0f);
			cloud.SetActive(false);
			Obj("BorderPosLeft", null, -10f, 3f);
			Obj("BorderPosRight", null, 10f, 3f);
			var wardrobe = Obj("Wardrobe", null, -8f, 3f, typeof(ScrollBase));
			wardrobe.GetComponent<ScrollBase>().distanceBetween = 1.5f;
			for (int i = 0; i < s_wardrobe.Length; i++)
			{
				var hanger = Obj("Hanger_" + (i + 1), wardrobe.transform, 1.5f * i, 0f, typeof(SmoothScroll));
				var item = Sprite(s_wardrobe[i].name, hanger.transform, 0f, -0.5f, 1f);
				item.AddComponent<DragGame_Child>();
				var entity = item.AddComponent<Entity>();
				entity.entityPart = s_wardrobe[i].part;
				entity.genderType = s_wardrobe[i].gender;
				entity.bloom = Obj("Bloom", item.transform, 0f, 0f, typeof(SpriteRenderer));
				entity.bloom.SetActive(false);
			}
			Obj("EntityController", null, 0f, 0f, typeof(EntityController));
			Obj("Scene7", null, 0f, 0f, typeof(Scene7));
		}

		/// Makes the family wearers: EntityPlayer (girls and boys), the cloud point and a place per body part.
		static PlayerController[] AddWearers(PlayerController[] family)
		{
			foreach (var pc in family)
			{
				var wearer = pc.gameObject.AddComponent<EntityPlayer>();
				wearer.genderType = pc.playerType == PlayerType.pEpa || pc.playerType == PlayerType.mama ? EntityGenderType.female : EntityGenderType.male;
				Obj("CloudPos", pc.transform, 0f, 3f);
				foreach (EntityPart part in Enum.GetValues(typeof(EntityPart)))
					Obj("EntityPos_" + part, pc.transform, part == EntityPart.Hand ? 0.6f : 0f, 1f - 0.8f * (int)part);
			}
			return family;
		}

		/// A prefab-like object outside the scene (a serialized prefab), under the parent if given.
		static GameObject Asset(string name, Transform parent = null, float x = 0f, float y = 0f, params Type[] components)
		{
			var go = Engine.NewAsset(name);
			foreach (var t in components) go.AddComponent(t);
			if (parent != null) go.transform.SetParent(parent, false);
			go.transform.localPosition = new Vector3(x, y, 0f);
			return go;
		}

		/// The prefab the game loads from Resources at this path, given its components (once).
		static GameObject ResourcePrefab(string path, params Type[] components)
		{
			var go = Resources.Load<GameObject>(path);
			foreach (var t in components) if (go.GetComponent(t) == null) go.AddComponent(t);
			return go;
		}
	}
}
