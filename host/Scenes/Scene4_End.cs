// Scene4_End: the family walks to the lift (its Animator plays Open and Close) and walks in shrinking,
// then the scene fades to the lift game (Scene3Lift).
using UnityEngine;

namespace Host
{
	public static partial class SceneTable
	{
		static void Scene4_End()
		{
			MainCamera();
			var canvas = AddCanvas();
			AddHud(canvas);
			AddFamily(-6f, -2f);
			foreach (var name in new[] { "Cat_mama", "Divan", "Kreslo", "Stol", "Wall" })
				Obj(name, null, 0f, -1f, typeof(SpriteRenderer));
			Obj("Lift", null, 4f, -1f, typeof(SpriteRenderer), typeof(Animator));
			string[] ways = { "WayPepa", "WayGeorge", "WayMama", "WayPapa" };
			for (int i = 0; i < ways.Length; i++)
			{
				Obj(ways[i], null, 0f + 0.8f * i, -2f);
				Obj(ways[i] + "1", null, 3.6f + 0.3f * i, -1.5f);
			}
			var end = Obj("Scene4_End", null, 0f, 0f, typeof(Animator), typeof(Scene4_End));
			end.GetComponent<Animator>().enabled = false;
		}
	}
}
