using OBTAVEL.SceneManagement;
using UnityEngine;
using UnityEngine.SceneManagement;
// ADS
using OBTAVEL.ADS;

namespace OBTAVEL
{
	/// <summary>
	/// Use this class for scenes switching. Its flexible and has possibility to add different effects into switching scenes process: fading and loading animation.
	/// </summary>
	public class SceneLoader : SceneLoaderBase 
	{
		#region Events
		public delegate void OnSceneLoadedDelegate(Scenes from, Scenes to);

		[System.Obsolete("Better use SceneManager.activeSceneChanged event instead")]
		public static event OnSceneLoadedDelegate OnSceneLoaded { add { onSceneLoaded += value; } remove { onSceneLoaded -= value; } }

		[System.Obsolete("Better use SceneManager.activeSceneChanged event instead")]
		static void SceneLoadedReady(Scene last, Scene next)
		{
			if (onSceneLoaded != null)
			{
				onSceneLoaded(Utils.ToEnum(last.name, Scenes.None), Utils.ToEnum(next.name, Scenes.None));
			}
		}

		static OnSceneLoadedDelegate onSceneLoaded;
		#endregion

		/// <summary>
		/// Return scenename corresponding to current scene.
		/// </summary>
		public static Scenes GetCurrentScene()
		{
			return Utils.ToEnum(GetCurrentSceneName(), Scenes.None);
		}

		/// <summary>
		/// Return scene corresponding to target scene name, or Scenes.None if it can't be parsed.
		/// </summary>
		public static Scenes GetTargetScene()
		{
			return Utils.ToEnum(GetTargetSceneName(), Scenes.None);
		}

		/// <summary>
		/// Sets target scene, which app should to switch next time (with method SwitchToScene(string, TransitionMethod)).
		/// </summary>
		public static void SetTargetScene(Scenes scene)
		{
			SetTargetScene(scene.ToString());
		}

		/// <summary>
		/// If Scenes.MainMenu switched - interstitual expected
		/// </summary>
		public static TransitionHandler SwitchToScene(Scenes target_scene,
													  TransitionMethod transition_type = TransitionMethod.None,
													  float fade_duration = -1,
													  LoadSceneMode scene_load_mode = LoadSceneMode.Single)
		{
			if (target_scene == Scenes.MainMenu)
				ADSCenter.Instance.isToMenu = true;
			
			if (target_scene == Scenes.None)
			{
				Debug.LogError("SceneLoader: Switch to None scene is impossible!");
				return null;
			}

			return SwitchToScene(target_scene.ToString(), transition_type, fade_duration, scene_load_mode);
		}

        /// <summary>
        /// Simulation of loading. Transition into loading process (like real loadign did).
        /// </summary>
        /// <param name="show_ads"> If false - no Interstetial will be shown </param>
        /// <param name="on_screen_obscured">Invokes, when screen got covered. Can be null.</param>
        public static TransitionHandler SimulateTransition(System.Action on_screen_obscured, bool show_ads = true, float override_duration = -1)
        {
            System.Action on_end = show_ads ? new System.Action(ManagerGoogle.ShowInterstitial) : null;
            return SimulateTransition(on_screen_obscured, on_end, override_duration);
        }

        public static void OverrideBannerSettings(bool? visible = null, AdPosition pos = AdPosition.None, AdSize size = null)
        {
            if (ManagerGoogle.small_banner_lifecycle != null)
                ManagerGoogle.small_banner_lifecycle.OverrideSettings(visible, pos, size);
        }

        public static void OverrideNativeSettings(bool? visible = null, AdPosition pos = AdPosition.None, AdSize size = null)
        {
            if (ManagerGoogle.native_banner_lifecycle != null)
                ManagerGoogle.native_banner_lifecycle.OverrideSettings(visible, pos, size);
        }
    }
}
