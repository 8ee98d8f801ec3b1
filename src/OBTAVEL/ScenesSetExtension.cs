using System.Collections.Generic;

namespace OBTAVEL
{
	/// <summary>
	/// Lets a set of scene names take a Scenes value (its name).
	/// </summary>
	public static class ScenesSetExtension
	{
		public static bool Add(this HashSet<string> scenes, Scenes scene)
		{
			return scenes.Add(scene.ToString());
		}
	}
}
