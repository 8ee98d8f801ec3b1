// Scene10: the springboard. The camera carries Scene10 (it follows the jumper). The family (with box colliders
// and EntityPlayer) runs from the left past "Shout_<name>" and "TutorialPoint" to "TrampPointToJump" on the
// board "Doska", flies up, falls (a Rigidbody2D) past "PointDive" onto the pool's bottom "PoolBottom" and
// swims to "AfterFall_<playerType>". The target swipe shows on "TaskRaw"; points show on "TextPoints" and fly
// as the Resources prefab "Scene10/TextPoints". A swipe is a drag from "JoyBase_" (the screen centre) to
// "SwipeRight", "SwipeLeft", "SwipeUp" or "SwipeDown" (children of the camera). The podium is "PedistalBase"
// with "PedistalPos_n" and "TextPoints_n".
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class SceneTable
	{
		static void Scene10()
		{
			var cam = MainCamera().transform;
			var scene = cam.gameObject.AddComponent<Scene10>();
			string[] tricks = { "Salto", "Bomb", "Star", "Dive", "Twist" };
			for (int i = 0; i < tricks.Length; i++)
				scene.list_Tricks.Add(new TrickDescription { trickName = tricks[i], id = i });
			scene.spritePlayButton = Art("PlayButton");
			var canvas = AddCanvas();
			AddHud(canvas);
			AddFoto();
			foreach (var pc in AddWearers(AddFamily(-16f, 0f)))
			{
				pc.gameObject.AddComponent<BoxCollider2D>();
				Obj("Shout_" + pc.name, null, -8f, 0f);
				Obj("AfterFall_" + pc.playerType, null, 6f + 1.5f * (int)pc.playerType, -6f);
			}
			OnScreen("JoyBase_", cam, 0f, 0f);
			OnScreen("JoyPoint_", cam, 0f, 0f);
			OnScreen("SwipeRight", cam, 3f, 0f);
			OnScreen("SwipeLeft", cam, -3f, 0f);
			OnScreen("SwipeUp", cam, 0.5f, 3f);
			OnScreen("SwipeDown", cam, 0.5f, -3f);
			OnScreen("TaskRaw", cam, 0f, 4f, typeof(SpriteRenderer), typeof(Animator));
			OnScreen("TextPoints", cam, 6f, 4f, typeof(TextMesh), typeof(MeshRenderer), typeof(Animator));
			Obj("TutorialPoint", null, -6f, 0f);
			Obj("Finger", null, -6f, 1f, typeof(SpriteRenderer), typeof(Animator));
			UI("ButtonPauseTutorial", canvas, typeof(Image), typeof(Button)).SetActive(false);
			Obj("TrampPointToAnimTramp", null, -1f, 0f);
			Obj("TrampPointToJump", null, 0f, 0f);
			Obj("Doska", null, 0f, -0.5f, typeof(SpriteRenderer), typeof(Animator));
			Obj("SplashPoint", null, 4f, -10f);
			Obj("PointDive", null, 4f, -3f);
			Obj("Water 2D Material (Lower)", null, 4f, -11f, typeof(MeshRenderer));
			Obj("PoolBottom", null, 10f, -7f, typeof(BoxCollider2D)).GetComponent<BoxCollider2D>().size = new Vector2(40f, 1f);
			Obj("Water 2D Material (Upper)", null, 4f, -10f, typeof(MeshRenderer));
			var podium = Obj("PedistalBase", null, 20f, 0f, typeof(SpriteRenderer));
			for (int i = 1; i <= 4; i++)
			{
				Obj("PedistalPos_" + i, podium.transform, -3f + 1.5f * i, 2f - 0.5f * i);
				Obj("TextPoints_" + i, podium.transform, -3f + 1.5f * i, -1f, typeof(TextMesh), typeof(MeshRenderer));
			}
			podium.SetActive(false);
			Obj("Pos_Cam", null, 20f, 0f);
			var text = ResourcePrefab("Scene10/TextPoints", typeof(Scene10_Text));
			if (text.transform.childCount == 0)
				Asset("Text", text.transform, 0f, 0f, typeof(TextMesh), typeof(MeshRenderer));
		}
	}
}
