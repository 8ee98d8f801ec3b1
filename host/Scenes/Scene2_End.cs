// Scene2_End: the car (car2, its body "blue car") drives off to Way_Car, the family walks with bags to
// their Way_* points, Pepa speaks, and the photo closes the scene.
using UnityEngine;

namespace Host
{
	public static partial class SceneTable
	{
		static void Scene2_End()
		{
			MainCamera();
			var canvas = AddCanvas();
			AddHud(canvas);
			AddFoto();
			AddFamily(-2f, -2f);
			var car = Obj("car2", null, -4f, -1f);
			Obj("blue car", car.transform, 0f, 0f, typeof(SpriteRenderer), typeof(Animator));
			Obj("Way_Car", null, -12f, -1f);
			string[] ways = { "Way_Pepa", "Way_George", "Way_Mama", "Way_PApa" };
			for (int i = 0; i < ways.Length; i++) Obj(ways[i], null, 3f + 1.5f * i, -2.5f);
			Obj("Scene2_End", null, 0f, 0f, typeof(Scene2_End));
		}
	}
}
