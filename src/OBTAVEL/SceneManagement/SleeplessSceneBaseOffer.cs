using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace OBTAVEL.SceneManagement
{
	/// <summary>
	/// Keeps the screen awake while one of ScenesList() is the active scene, and gives the sleep setting back to the system elsewhere.
	/// It acts while it is registered with the scene loader and never takes the player to another scene.
	/// </summary>
	public abstract class SleeplessSceneBaseOffer : ISceneOffer
	{
		protected SleeplessSceneBaseOffer()
		{
			SceneManager.activeSceneChanged += OnActiveSceneChanged;
		}

		public abstract HashSet<string> ScenesList();

		public virtual int priority { get { return 0; } }

		public OfferReply Ask(string current_scene, string target_scene)
		{
			return null;
		}

		void OnActiveSceneChanged(Scene last, Scene next)
		{
			if (SceneLoaderBase.HasOffer(this))
				Screen.sleepTimeout = ScenesList().Contains(next.name) ? SleepTimeout.NeverSleep : SleepTimeout.SystemSetting;
		}
	}
}
