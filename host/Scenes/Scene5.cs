// Scene5: the hotel corridor. The family and Pig_papa pushing his trolley (Telega_, with six things on it),
// nine room prefabs (one per DoorType: the room's Animator, its door with Scene5_Door, "Number room",
// "TableFace" and "PodnosPoint"), the animals' effects the doors switch on, and the Scene5 controller.
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
	public static partial class SceneTable
	{
		public static readonly string[] Scene5Things = { "Towel", "Soap", "Pillow", "Brush", "Slippers", "Blanket" };

		static void Scene5()
		{
			MainCamera().gameObject.AddComponent<CameraController>();
			var canvas = AddCanvas();
			AddHud(canvas);
			AddFoto();
			AddFamily(-6f, -2f);
			var pig = Obj("Pig_papa", null, -1f, -2f, typeof(SpriteRenderer), typeof(Animator)).AddComponent<PlayerController>();
			Obj("FollowPointPig", pig.transform, 1f, 1f);
			var telega = Obj("Telega_", pig.transform, 1.5f, 0f, typeof(SpriteRenderer), typeof(Animator));
			Obj("TelegaTargetPos", telega.transform, 0f, 1f);
			var things = new List<Scene5_PodnosParams>();
			for (int i = 0; i < Scene5Things.Length; i++)
			{
				var thing = Sprite(Scene5Things[i], telega.transform, -0.6f + 0.4f * (i % 3), 0.3f + 0.4f * (i / 3), 0.35f);
				thing.AddComponent<Animator>();
				things.Add(new Scene5_PodnosParams { thingName = thing.name, goSceneThing = thing, phrase = "ask-" + thing.name });
			}

			foreach (DoorType type in System.Enum.GetValues(typeof(DoorType)))
			{
				var room = Obj("Room_" + type, null, 0f, 0f, typeof(Animator));
				room.GetComponent<Animator>().enabled = false;
				Obj("Number room", room.transform, 0f, 2f, typeof(MeshRenderer), typeof(TextMesh));
				Obj("TableFace", room.transform, 0f, 1.5f, typeof(SpriteRenderer)).SetActive(false);
				Obj("PodnosPoint", room.transform, 0f, -1f);
				var door = Sprite("Door_" + type, room.transform, 0f, 0f, 2f);
				door.AddComponent<Animator>();
				door.AddComponent<Scene5_Door>().thisDoorType = type;
			}
			foreach (var effect in new[] { "Door3_sleepParticle", "Effect_bizon", "water_effect", "Particle_Sing_01" })
				Obj(effect, null, 0f, 0f, typeof(SpriteRenderer)).SetActive(false);
			Obj("Jiraffe_papa", null, 0f, 0f, typeof(SpriteRenderer));
			Obj("WalllGiraffe", null, 0f, 0f, typeof(SpriteRenderer));

			Set(Obj("Scene5").AddComponent<Scene5>(), "list_Scene5_PodnosParams", things);
		}
	}
}
