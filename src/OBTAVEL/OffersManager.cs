/*
 * Obsolete static class that passes each offer call unchanged to SceneLoaderBase: adding an offer,
 * removing one instance, removing every offer of a type through RemoveOffers, and finding an offer
 * by type.
 */
using OBTAVEL;
using OBTAVEL.SceneManagement;
using System;

namespace OBTAVEL
{
    /// <summary>
    /// Offers manager. Logic move to SceneLoaderBase.
    /// Left for backward compatibility.
    /// </summary>
    [Obsolete("Logic moved to SceneLoader.")]
    public static class OffersManager
    {
        public static void AddOffer(ISceneOffer offer)
        {
            SceneLoaderBase.AddOffer(offer);
        }

        public static void RemoveOffer(ISceneOffer offer)
        {
            SceneLoaderBase.RemoveOffer(offer);
        }

        public static void RemoveOffer<T>() where T: ISceneOffer
        {
            SceneLoaderBase.RemoveOffers<T>();
        }

        public static T Find<T>() where T: ISceneOffer
        {
            return SceneLoaderBase.FindOffer<T>();
        }
    }
}
