/*
 * Scene offer that follows PurchaseBaseOffer's rules, applies after Scenes.Scene7, and uses the
 * name of Scenes.PurchaseMeNew as its offer scene.
 */
using System.Collections.Generic;
using UnityEngine;
using OBTAVEL;
using OBTAVEL.SceneManagement;

namespace OBTAVEL.PurchaseDialogue
{
    [InitializeSceneOffer]
    public class PurchaseOffer : PurchaseBaseOffer
    {
        readonly HashSet<string> purchase_dialogue_after;

        public PurchaseOffer()
        {
            var results_delayed = new HashSet<string>();
            results_delayed.Add(Scenes.Scene7);
            purchase_dialogue_after = results_delayed;
        }

        /// <summary>
        /// Returns the same set on every call; it is built once in the constructor.
        /// </summary>
        public override HashSet<string> ScenesList()
        {
            return purchase_dialogue_after;
        }

        public override string OfferScene()
        {
            return Scenes.PurchaseMeNew.ToString();
        }
    }
}
