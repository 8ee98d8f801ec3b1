/*
 * Ad request options: a native ad type and fixed-code user gender.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate = 0
    }
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
