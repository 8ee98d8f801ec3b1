/*
 * Exposes the Audience Network SDK build string as a fixed read-only value.
 */
namespace AudienceNetwork
{
    public static class SdkVersion
    {
        public static string Build
        {
            get { return "5.2.0"; }
        }
    }
}
