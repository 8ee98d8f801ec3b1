// Scene3: the hotel lobby. The family walks in (Pepa and George run through their queued points), George
// and Pepa sit on the sofa, the camera zooms in while Pepa speaks, then the scene fades to Scene4.
using UnityEngine;

namespace Host
{
	public static partial class SceneTable
	{
		static void Scene3()
		{
			MainCamera("Main Camera", typeof(CameraController));
			var canvas = AddCanvas();
			AddHud(canvas);
			AddFamily(-8f, -2f);
			foreach (var name in new[] { "Cat_mama", "Divan", "Kreslo", "Stol" })
				Obj(name, null, 0f, -1f, typeof(SpriteRenderer));
			Obj("WayMama", null, -1f, -2f);
			Obj("WayPapa", null, 0f, -2f);
			for (int i = 0; i < 5; i++)
			{
				string n = i == 0 ? "" : " (" + i + ")";
				Obj("WayPepa" + n, null, -2f + 0.8f * i, -2.5f + 0.3f * i);
				Obj("WayGeorge" + n, null, -3f + 0.8f * i, -2.5f + 0.3f * i);
			}
			Obj("Scene3", null, 0f, 0f, typeof(Scene3));
		}
	}
}
