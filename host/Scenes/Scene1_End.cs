// Scene1_End: the camera (Scene1_End and CameraController on it) follows the car to WayPointTaxi1, Pepa
// takes a photo, the camera turns to car2 and the photo closes the scene.
using UnityEngine;

namespace Host
{
	public static partial class SceneTable
	{
		static void Scene1_End()
		{
			var canvas = AddCanvas();
			AddHud(canvas);
			AddFoto();
			var car = Obj("car", null, -8f, -2f);
			AddFamily(-0.5f, 0.5f, car.transform);
			Obj("blue car", car.transform, 0f, 0f, typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource));
			Obj("LookAtPoint", car.transform, 2f, 1f);
			Obj("WayPointTaxi1", null, 0f, -2f);
			Obj("car2", null, 3f, -1f, typeof(SpriteRenderer));
			var cam = MainCamera("Main Camera", typeof(CameraController), typeof(Scene1_End));
			cam.GetComponent<Scene1_End>().car = car.transform;
		}
	}
}
