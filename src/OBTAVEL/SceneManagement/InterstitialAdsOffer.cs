/*
 * Scene offer marked with InitializeSceneOffer that gives the interstitial base offer a fixed set
 * of scene names, built once in the constructor.
 */
using OBTAVEL.ADS.Core;
using System.Collections.Generic;
using UnityEngine;

namespace OBTAVEL.SceneManagement
{
	[InitializeSceneOffer]
	public class InterstitialAdsOffer : InterstitialAdsBaseOffer
	{
		readonly HashSet<string> not_allowed_interstitial;

		public InterstitialAdsOffer()
			: base()
		{
			var _set = new HashSet<string>();
			_set.Add(Scenes.None);
			_set.Add(Scenes.MainMenu);
			_set.Add(Scenes.RateMeScene);
			_set.Add(Scenes.PurchaseMeNew);
            _set.Add(Scenes.HomeADSBox);
            _set.Add(Scenes.Scene1);
            _set.Add(Scenes.Scene1_End);
            _set.Add(Scenes.Scene6);
        

            // The same set instance is returned on every ScenesList call, so a caller that edits
            // it changes what later calls see.
            not_allowed_interstitial = _set;
		}

		public override HashSet<string> ScenesList()
		{
			return not_allowed_interstitial;
		}
	}
}
