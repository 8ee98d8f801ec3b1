using System.Collections.Generic;
using UnityEngine;

namespace OBTAVEL
{
	/// <summary>
	/// Keeps the views added by AddLink; while the application is paused by an opened external link,
	/// the views that are not static are hidden, and they are shown again when the player comes back.
	/// </summary>
	[AddComponentMenu("")]
	public class ExternalLinksManager : MonoBehaviour
	{
		private static readonly List<IExternalLinkView> views = new List<IExternalLinkView>();
		private static ExternalLinksManager instance;

		public static void AddLink(IExternalLinkView view)
		{
			if (!views.Contains(view))
				views.Add(view);
			if (instance == null)
			{
				var go = new GameObject("ExternalLinksManager");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<ExternalLinksManager>();
			}
		}

		public static void DeleteLink(IExternalLinkView view)
		{
			views.Remove(view);
		}

		private void OnApplicationPause(bool paused)
		{
			foreach (var view in views.ToArray())
				if (!view.IsStatic)
					view.Show(!paused);
		}
	}
}
