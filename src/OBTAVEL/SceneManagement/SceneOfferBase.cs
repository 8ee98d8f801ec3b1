using System.Collections.Generic;
using UnityEngine;

namespace OBTAVEL.SceneManagement
{
	/// <summary>
	/// An offer scene shown between two scenes: when the player leaves one of ScenesList() and CanBeShown agrees,
	/// at most once per Interval() seconds, the player goes to OfferScene() and the original target is kept as the suspended scene.
	/// </summary>
	public abstract class SceneOfferBase : ISceneOffer
	{
		/// <summary>
		/// The scene the player was heading for when the offer was last asked.
		/// </summary>
		public string target_scene;

		bool shown;
		float last_show_time;

		public virtual int priority { get { return 0; } }

		/// <summary>
		/// The scenes after which the offer appears.
		/// </summary>
		public abstract HashSet<string> ScenesList();

		public abstract string OfferScene();

		public virtual bool IsEmpty()
		{
			var scenes = ScenesList();
			return scenes == null || scenes.Count == 0 || string.IsNullOrEmpty(OfferScene());
		}

		public virtual bool CanBeShown(string current_scene)
		{
			return true;
		}

		/// <summary>
		/// Seconds that must pass between two shows.
		/// </summary>
		public virtual float Interval(string current_scene)
		{
			return 0f;
		}

		/// <summary>
		/// Returns: Next scene name (the offer scene).
		/// </summary>
		public virtual OfferReply OnShow(string current_scene)
		{
			return new OfferReply(OfferScene());
		}

		public OfferReply Ask(string current_scene, string target_scene)
		{
			this.target_scene = target_scene;
			if (IsEmpty() || !ScenesList().Contains(current_scene) || !CanBeShown(current_scene))
				return null;
			if (shown && Time.realtimeSinceStartup - last_show_time < Interval(current_scene))
				return null;
			shown = true;
			last_show_time = Time.realtimeSinceStartup;
			return OnShow(current_scene);
		}
	}
}
