/*
 * Scene offer type marked with InitializeSceneOffer; each of its constructors stores a set whose
 * only entry is Scenes.Scene12 in home_ads_after_end.
 */
using System.Collections.Generic;
using OBTAVEL;
using OBTAVEL.IAP;
using OBTAVEL.SceneManagement;

namespace OBTAVEL.PopularNotify
{
    [InitializeSceneOffer]
    public class HomeAdsOffer
    {
        /// <summary>
        /// Readonly, so the set a constructor assigns here cannot be replaced later.
        /// </summary>
        readonly HashSet<string> home_ads_after_end;

        public HomeAdsOffer()
        {
            var show_ads_after = new HashSet<string>();
            show_ads_after.Add(Scenes.Scene12);//量子核爆页面(游戏结束页面)
            home_ads_after_end = show_ads_after;
        }

        public HomeAdsOffer(bool is_force_show)
        {
            var show_ads_after = new HashSet<string>();
            show_ads_after.Add(Scenes.Scene12);//量子核爆页面(游戏结束页面)
            home_ads_after_end = show_ads_after;
        }

        static public void ForceShowNextScene()
        {

        }
    }
}
