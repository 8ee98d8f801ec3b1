/*
 * Switches to the inspector-chosen scene when Escape is pressed, registering with KeyListener on
 * enable.
 */
using UnityEngine;

namespace OBTAVEL.SceneManagement
{
	[DisallowMultipleComponent]
	[AddComponentMenu("Miscellaneous/Switch Back To Scene", 100)]
	public class SwitchBackToScene : MonoBehaviour 
	{
		[Header("Call change scene on press Escape")]
		public Scenes target_scene = Scenes.None;

		void OnEnable()
		{
			KeyListener.AddKey(KeyCode.Escape, ProcessKey);
		}

		void OnDisable()
		{
			KeyListener.OnKeyPressed -= ProcessKey;
		}

		/// <summary>
		/// Only Escape triggers the switch.
		/// </summary>
		public void ProcessKey(KeyCode key)
		{
			if(key == KeyCode.Escape)
				Action();
		}

		/// <summary>
		/// If target_scene is left as None, SceneLoader logs an error and returns without
		/// switching.
		/// </summary>
		public void Action()
		{
			SceneLoader.SwitchToScene(target_scene);
		}
	}
}
