using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace OBTAVEL.SceneManagement
{
	/// <summary>
	/// Switches scenes: the screen fades out (ServiceFade), the registered offers are asked whether to show first, the scene
	/// loads in the background with its progress reported to OnLoadProgressChange, and the screen fades back in.
	/// </summary>
	public class SceneLoaderBase
	{
		/// <summary>
		/// Loading progress of the scene being switched to, from 0 to 1.
		/// </summary>
		public static event Action<float> OnLoadProgressChange;

		const float default_fade = 0.25f;
		const float default_simulation = 1f;

		static readonly List<ISceneOffer> offers = new List<ISceneOffer>();
		static TransitionHandler running;
		static string target_scene;
		static string suspended_scene;

		public static string GetCurrentSceneName()
		{
			return SceneManager.GetActiveScene().name;
		}

		public static string GetTargetSceneName()
		{
			return target_scene;
		}

		/// <summary>
		/// The target an offer scene took the place of; the offer scene goes on there when it closes.
		/// </summary>
		public static string GetSuspendedSceneName()
		{
			return suspended_scene;
		}

		/// <summary>
		/// Sets the scene that SwitchToScene goes to when it is given no scene.
		/// </summary>
		public static void SetTargetScene(string scene)
		{
			target_scene = scene;
		}

		/// <summary>
		/// Fades the screen out, lets an offer take the player elsewhere, loads the scene and fades back in.
		/// fade_duration is the time of each fade in seconds (negative: the default). Refused while another switch runs.
		/// </summary>
		public static TransitionHandler SwitchToScene(string scene,
													  TransitionMethod transition_type = TransitionMethod.None,
													  float fade_duration = -1,
													  LoadSceneMode scene_load_mode = LoadSceneMode.Single)
		{
			if (string.IsNullOrEmpty(scene))
				scene = target_scene;
			if (string.IsNullOrEmpty(scene))
			{
				Debug.LogError("SceneLoader: no scene to switch to");
				return null;
			}
			if (running != null)
			{
				Debug.LogWarning("SceneLoader: switch to " + scene + " ignored, another switch is running");
				return running;
			}

			string current = GetCurrentSceneName();
			target_scene = scene;
			foreach (var offer in offers.OrderByDescending(o => o.priority).ToList())
			{
				var reply = offer.Ask(current, scene);
				if (reply == null)
					continue;
				if (!string.IsNullOrEmpty(reply.next_scene))
				{
					suspended_scene = scene;
					scene = target_scene = reply.next_scene;
					Debug.Log("SceneLoader: " + offer.GetType().Name + " shows " + scene + ", " + suspended_scene + " suspended");
				}
				break;
			}

			running = new TransitionHandler();
			CoroutineHandler.Start(Switch(current, scene, transition_type, fade_duration < 0f ? default_fade : fade_duration, scene_load_mode), true);
			return running;
		}

		static IEnumerator Switch(string current, string scene, TransitionMethod transition_type, float fade_duration, LoadSceneMode scene_load_mode)
		{
			Debug.Log("SceneLoader: fade out, " + current + " -> " + scene);
			yield return FadeScreen(1f, fade_duration);
			if (transition_type == TransitionMethod.Default)
				ServiceFade.ShowLoadingUI();

			ReportProgress(scene, 0f);
			var operation = SceneManager.LoadSceneAsync(scene, scene_load_mode);
			if (operation != null)
			{
				while (!operation.isDone)
				{
					yield return null;
					if (!operation.isDone)
						ReportProgress(scene, operation.progress);
				}
				ReportProgress(scene, 1f);
			}

			ServiceFade.HideLoadingUI();
			Debug.Log("SceneLoader: fade in, " + GetCurrentSceneName());
			yield return FadeScreen(0f, fade_duration);
			running = null;
		}

		static void ReportProgress(string scene, float progress)
		{
			if (progress == 0f || progress == 1f)
				Debug.Log("SceneLoader: loading " + scene + " " + (int)(progress * 100f) + "%");
			if (OnLoadProgressChange != null)
				OnLoadProgressChange(progress);
		}

		static IEnumerator FadeScreen(float alpha, float duration)
		{
			bool done = false;
			ServiceFade.FadeScreen(alpha, duration, () => done = true);
			while (!done)
				yield return null;
		}

		/// <summary>
		/// Goes through a switch without loading a scene: covers the screen, calls on_screen_obscured, shows the loading
		/// progress over duration seconds (negative: the default), uncovers the screen and calls on_end.
		/// </summary>
		public static TransitionHandler SimulateTransition(Action on_screen_obscured, Action on_end, float duration)
		{
			if (running != null)
			{
				Debug.LogWarning("SceneLoader: simulated transition ignored, another switch is running");
				return running;
			}
			running = new TransitionHandler();
			CoroutineHandler.Start(Simulate(on_screen_obscured, on_end, duration < 0f ? default_simulation : duration), true);
			return running;
		}

		static IEnumerator Simulate(Action on_screen_obscured, Action on_end, float duration)
		{
			string current = GetCurrentSceneName();
			yield return FadeScreen(1f, default_fade);
			if (on_screen_obscured != null)
				on_screen_obscured();
			ServiceFade.ShowLoadingUI();
			for (float t = 0f; t < duration; t += Time.unscaledDeltaTime)
			{
				ReportProgress(current, t / duration);
				yield return null;
			}
			ReportProgress(current, 1f);
			ServiceFade.HideLoadingUI();
			yield return FadeScreen(0f, default_fade);
			running = null;
			if (on_end != null)
				on_end();
		}

		public static void AddOffer(ISceneOffer offer)
		{
			if (offer != null && !offers.Contains(offer))
				offers.Add(offer);
		}

		public static void RemoveOffer(ISceneOffer offer)
		{
			offers.Remove(offer);
		}

		public static void RemoveOffers<T>() where T : ISceneOffer
		{
			offers.RemoveAll(o => o is T);
		}

		public static T FindOffer<T>() where T : ISceneOffer
		{
			return offers.OfType<T>().FirstOrDefault();
		}

		internal static bool HasOffer(ISceneOffer offer)
		{
			return offers.Contains(offer);
		}
	}
}
