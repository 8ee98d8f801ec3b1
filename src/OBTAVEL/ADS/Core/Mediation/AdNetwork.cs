/*
 * Network names as strings; FindCreateProviders matches MediationInfo.network against the name in
 * each AdsProviderNet attribute to pair provider entries with factory methods, and Dummy names the
 * editor test provider.
 */
namespace OBTAVEL.ADS.Core.Mediation {
    public class AdNetwork {
        public const string Facebook = "Facebook";
        public const string Applovin = "AppLovin";
        public const string MyTarget = "myTarget";
        public const string InMobi = "InMobi";
        public const string MobFox = "MobFox";
        public const string Chartboost = "Chartboost";
        public const string Vungle = "Vungle";
        public const string Kidoz = "Kidoz";
        public const string UnityAds = "Unity";
        public const string Admob = "AdMob";
        public const string AdmobRewarded = "AdMobRewarded";
        public const string OBTAVELTarget = "OBTAVELTarget";
        public const string Dummy = "Dummy";
        public const string StartApp = "StartApp";
        public const string AppBrain = "AppBrain";
    }
}
