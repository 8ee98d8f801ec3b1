/*
 * The AdMob providers' common part. Here only its ad-unit parameters, which the project settings
 * fill (AdsSettingsData.OverwriteFromOBTAVELSettings); the provider itself is the ad-network part.
 */
using System;

namespace OBTAVEL.ADS.Core.Mediation.Common
{
    public partial class GoogleBaseProvider
    {
        [Serializable]
        public partial class GoogleAdsParams
        {
            public string banner_AdUnit;
            public string inter_AdUnit;
            public string reward_AdUnit;

            public GoogleAdsParams()
            {
            }
        }
    }
}
