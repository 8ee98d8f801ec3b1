// Scene9: the family in the clothes chosen in Scene7 (each character with its EntityPlayer), Pepa runs to
// PepaWalkPoint while the others walk along, then the joy, the fireworks and the fade to Scene10.
using UnityEngine;

namespace Host
{
	public static partial class SceneTable
	{
		static void Scene9()
		{
			MainCamera();
			var canvas = AddCanvas();
			AddHud(canvas);
			foreach (var pc in AddFamily(-6f, -2f)) pc.gameObject.AddComponent<EntityPlayer>();
			Obj("PepaWalkPoint", null, 2f, -2f);
			Obj("Scene9", null, 0f, 0f, typeof(Scene9));
		}
	}
}
