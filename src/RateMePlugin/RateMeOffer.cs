/*
 * Supplies the base offer with Scene5 and Scene8 from ScenesList and RateMeScene from OfferScene.
 * The scene set is built once per instance and returned as the same object every time.
 */
using System.Collections.Generic;
using OBTAVEL;
using OBTAVEL.SceneManagement;

namespace RateMePlugin
{
	[InitializeSceneOffer]
	public class RateMeOffer : RataMeBaseOffer
	{
		readonly HashSet<string> rate_me_after_end;
		public RateMeOffer()
		{
			var scenes = new HashSet<string>();
			scenes.Add(Scenes.Scene5);
            scenes.Add(Scenes.Scene8);
			rate_me_after_end = scenes;
		}

		public override HashSet<string> ScenesList()
		{
			return rate_me_after_end;
		}

		public override string OfferScene()
		{
			return Scenes.RateMeScene.ToString();
		}
	}
}
