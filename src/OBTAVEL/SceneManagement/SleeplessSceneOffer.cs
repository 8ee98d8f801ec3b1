/*
 * Scene offer marked with InitializeSceneOffer that gives the sleepless base offer a fixed set of
 * scene names, built once in the constructor.
 */
using System.Collections.Generic;

namespace OBTAVEL.SceneManagement
{
	[InitializeSceneOffer]
	public class SleeplessSceneOffer : SleeplessSceneBaseOffer
	{
		readonly HashSet<string> sleepless_scenes;

		public SleeplessSceneOffer() : base()
		{
			var _set = new HashSet<string>();
			_set.Add(Scenes.Scene1);
			_set.Add(Scenes.Scene1_End);
			_set.Add(Scenes.Scene2_End);
			_set.Add(Scenes.Scene6);
			_set.Add(Scenes.Scene9);
			_set.Add(Scenes.Scene4);
			_set.Add(Scenes.Scene3);
			// Scene9 is already in the set, so this second Add returns false and the set keeps
			// nine entries.
			_set.Add(Scenes.Scene9);
			_set.Add(Scenes.Scene11);
			_set.Add(Scenes.Scene10);

			sleepless_scenes = _set;
		}

		public override HashSet<string> ScenesList()
		{
			return sleepless_scenes;
		}
	}
}
