using System.Collections.Generic;

namespace OBTAVEL.SceneManagement
{
	/// <summary>
	/// Shows an interstitial ad (ManagerGoogle.ShowInterstitial) on a switch between two scenes, unless the scene left or
	/// the scene entered is one of ScenesList(). Asked after every other offer, so none shows when an offer scene comes next.
	/// </summary>
	public abstract class InterstitialAdsBaseOffer : ISceneOffer
	{
		public abstract HashSet<string> ScenesList();

		public virtual int priority { get { return int.MinValue; } }

		public OfferReply Ask(string current_scene, string target_scene)
		{
			var not_allowed = ScenesList();
			if (!not_allowed.Contains(current_scene) && !not_allowed.Contains(target_scene))
				ManagerGoogle.ShowInterstitial();
			return null;
		}
	}
}
