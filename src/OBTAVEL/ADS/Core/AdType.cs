/*
 * The kinds of ad a provider serves. Video and INTERSTITIAL are other spellings of Interstitial,
 * Reward and REWARDED_VIDEO of Rewarded, used by some callers; each names the same value.
 */
namespace OBTAVEL.ADS.Core
{
    public enum AdType
    {
        Banner,
        Interstitial,
        Rewarded,
        Native,
        Test,

        Video = Interstitial,
        INTERSTITIAL = Interstitial,
        Reward = Rewarded,
        REWARDED_VIDEO = Rewarded
    }
}
