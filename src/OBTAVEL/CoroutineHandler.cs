using System.Collections;
using UnityEngine;

namespace OBTAVEL
{
	/// <summary>
	/// Runs coroutines for code that has no scene object of its own: on a host kept across scenes,
	/// or on one that belongs to the current scene and ends with it.
	/// </summary>
	[AddComponentMenu("")]
	public class CoroutineHandler : MonoBehaviour
	{
		private static CoroutineHandler persistent;
		private static CoroutineHandler scene;

		private static CoroutineHandler GetHost(bool keep)
		{
			if (keep)
			{
				if (persistent == null)
				{
					var go = new GameObject("CoroutineHandler");
					DontDestroyOnLoad(go);
					persistent = go.AddComponent<CoroutineHandler>();
				}
				return persistent;
			}
			if (scene == null)
				scene = new GameObject("CoroutineHandler (scene)").AddComponent<CoroutineHandler>();
			return scene;
		}

		[RuntimeInitializeOnLoadMethod]
		private static void Init()
		{
			GetHost(true);
		}

		/// <summary>
		/// Starts the routine; with keep it survives scene changes.
		/// </summary>
		public static Coroutine Start(IEnumerator routine, bool keep)
		{
			return GetHost(keep).StartCoroutine(routine);
		}

		public static void Stop(Coroutine routine)
		{
			if (routine == null)
				return;
			if (persistent != null)
				persistent.StopCoroutine(routine);
			if (scene != null)
				scene.StopCoroutine(routine);
		}

		private void Update()
		{
			if (this != persistent)
				return;
			NextFrameCall.Process();
			KeyListener.Process();
		}
	}
}
