// Scene1: the plane lands with the family aboard (Scene1_Plane's animation events), the passengers sit
// and take photos (Scene1_CarGameController), then the scene fades to Scene1_End.
using UnityEngine;

namespace Host
{
	public static partial class SceneTable
	{
		static void Scene1()
		{
			MainCamera();
			var canvas = AddCanvas();
			AddHud(canvas);
			AddFamily();
			Obj("LookAtPoint", null, 0f, 0f);
			Obj("aircraft", null, 0f, 2f, typeof(SpriteRenderer), typeof(Animator), typeof(Scene1_Plane));
			Obj("blue car", null, 4f, -2f, typeof(SpriteRenderer), typeof(AudioSource));
			Obj("Scene1", null, 0f, 0f, typeof(Scene1), typeof(Scene1_CarGameController));
		}
	}
}
