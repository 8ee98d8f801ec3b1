// Scene6: the celebration. The family runs to its Way_* points, Pepa speaks, all rejoice under the
// fireworks, and the scene fades to Scene7.
using UnityEngine;

namespace Host
{
	public static partial class SceneTable
	{
		static void Scene6()
		{
			MainCamera();
			var canvas = AddCanvas();
			AddHud(canvas);
			AddFamily(-6f, -2f);
			string[] ways = { "Way_Pepa", "Way_George", "Way_Mama", "Way_PApa" };
			for (int i = 0; i < ways.Length; i++) Obj(ways[i], null, -1.5f + 1.5f * i, -2f);
			Obj("Scene6", null, 0f, 0f, typeof(Scene6));
		}
	}
}
