// Scene11: the beach. George (with his EntityPlayer) digs sand figures at SpadePos; each round the sand
// ("Dust", 6 x 2.4 units between SpadePosDef and SpadePos) covers a new figure and the player wipes it off:
// Cleaning on CleaningController drives MaskCamera, whose camera draws the wipes into a 150 x 60 mask.
using UnityEngine;

namespace Host
{
	public static partial class SceneTable
	{
		static void Scene11()
		{
			MainCamera();
			var canvas = AddCanvas();
			AddHud(canvas);
			AddFoto();
			var family = AddFamily(-6f, -3f);
			family[1].gameObject.AddComponent<EntityPlayer>();
			Obj("SpadePosDef", null, -3f, -1f);
			Obj("SpadePos", null, 3f, -1f);
			var figures = new GameObject[4];
			for (int i = 0; i <= 4; i++)
			{
				var fig = Obj("fig" + i, null, 0f, -1f, typeof(SpriteRenderer));
				fig.SetActive(false);
				if (i < 4) figures[i] = fig;
			}
			Obj("Hills", null, 0f, -1f, typeof(SpriteRenderer)).SetActive(false);
			foreach (var ps in new[] { "Splash2", "psSmoke", "Splash_Drag" })
				Obj(ps, null, 0f, -1f, typeof(ParticleSystem)).SetActive(ps == "Splash_Drag");
			Obj("Interface").SetActive(false);

			var dust = Obj("Dust", null, 0f, -1f, typeof(SpriteRenderer));
			dust.GetComponent<SpriteRenderer>().sprite = Art("sand");
			dust.transform.localScale = new Vector3(6f, 2.4f, 1f);
			dust.SetActive(false);
			var maskCamera = Obj("MaskCamera", null, 0f, 0f, typeof(Camera));
			maskCamera.GetComponent<Camera>().targetTexture = new RenderTexture(150, 60, 0);
			var mask = maskCamera.AddComponent<MaskCamera>();
			mask.dust = dust;
			mask.eraser_material = new Material(Shader.Find("eraser")) { mainTexture = new Texture2D(120, 120) };
			Obj("CleaningController", null, 0f, 0f, typeof(Cleaning)).SetActive(false);

			var scene = Obj("Scene11");
			scene.SetActive(false);
			Set(scene.AddComponent<Scene11>(), "masFigures", figures);
			scene.SetActive(true);
		}
	}
}
