using System.Collections.Generic;

namespace OBTAVEL
{
	/// <summary>
	/// A resource loaded in the background; it records the scenes it must be loaded for.
	/// </summary>
	public class LoadableObject
	{
		public bool isDone;

		HashSet<string> necessary_for_scenes;

		public LoadableObject SetNecessaryFor(HashSet<string> scenes)
		{
			necessary_for_scenes = scenes;
			return this;
		}
	}
}
