// Scene3Lift: the lift with its operator Pig_grandpa, the hippo family and four animal families, the panel
// of twelve floor buttons (Scene3_Lift_OnButtons, each with its number label and the door decoration of its
// floor), the floor counter, and the camera that carries Scene3_LiftGame.
using UnityEngine;

namespace Host
{
	public static partial class SceneTable
	{
		static void Scene3Lift()
		{
			var canvas = AddCanvas();
			AddHud(canvas);
			AddFoto();
			AddFamily(-1.5f, -1f);
			string[] guests = { "Leo_son", "Cat_papa", "Dog_son", "Cat_daughter", "Dog_grandpa", "Pig_grandpa", "Leo_grandpa", "Dog_grandma", "Cat_grandma", "Jiraffe_mama", "Jiraffe_son" };
			for (int i = 0; i < guests.Length; i++)
				Obj(guests[i], null, -2f + 0.4f * i, -1.5f, typeof(SpriteRenderer), typeof(Animator)).AddComponent<PlayerController>().playerType = PlayerType.other;
			foreach (var pc in Object.FindObjectsOfType<PlayerController>()) pc.gameObject.AddComponent<LayerWorker>();

			Obj("Lift", null, 0f, 0f, typeof(SpriteRenderer), typeof(Animator));
			Obj("LiftGame_1", null, 0f, 0f, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().sortingOrder = 5;
			Obj("FloorNumber", null, 0f, 3f, typeof(MeshRenderer), typeof(TextMesh));
			var panel = Obj("ButtonsPanel", null, 4f, 1f);
			Obj("PanelLookAtPoint", null, 4f, 1f);
			for (int n = 1; n <= 12; n++)
			{
				var button = Sprite("LiftButton" + n, panel.transform, 0.5f * ((n - 1) % 2), 1.5f - 0.5f * ((n - 1) / 2), 0.4f);
				button.AddComponent<Animator>();
				Obj("Label", button.transform, 0f, 0f, typeof(MeshRenderer), typeof(TextMesh)).GetComponent<TextMesh>().text = n.ToString();
				var door = Obj("DoorDecoration" + n, null, 0f, 0f, typeof(SpriteRenderer));
				door.SetActive(false);
				var b = button.AddComponent<Scene3_Lift_OnButtons>();
				b.number = n;
				b.phrase = "floor-" + n;
				b.goDoorDecoration = door;
			}
			Obj("PointLiftOut", null, 3f, -2f);
			Obj("PointLiftOut (1)", null, 6f, -2f);
			Obj("PointLiftOut (2)", null, 9f, -2f);

			var cam = MainCamera().gameObject;
			cam.AddComponent<CameraController>();
			cam.AddComponent<Animator>();
			cam.AddComponent<Scene3_LiftGame>();
		}
	}
}
