/*
 * Supplies screen-size figures to the ad code through one shared IAdUtilityBridge, chosen once
 * when the static Instance field is initialised. On Android the Android subclass is
 * used. This base class only answers with fixed numbers and a Prepare that does nothing.
 */
using UnityEngine;

namespace AudienceNetwork.Utility
{
    internal class AdUtilityBridge : IAdUtilityBridge
    {
        public static readonly IAdUtilityBridge Instance = CreateInstance();

        internal AdUtilityBridge()
        {
        }

        /*
         * Returns the specific AdUtilityBridge instance
         */
        private static IAdUtilityBridge CreateInstance()
        {
            // Only an Android device gets AdUtilityBridgeAndroid; every other platform, the
            // editors included, falls through to the base class.
            if (Application.platform == RuntimePlatform.Android)
            {
                return new AdUtilityBridgeAndroid();
            }
            return new AdUtilityBridge();
        }

        /*
         * Not implemented on non-mobile runtime environments
         */
        public virtual double DeviceWidth()
        {
            return 2208.0;
        }

        /*
         * Not implemented on non-mobile runtime environments
         */
        public virtual double DeviceHeight()
        {
            return 1242.0;
        }

        /*
         * Not implemented on non-mobile runtime environments
         */
        public virtual double Width()
        {
            // Width and Height are exactly half of DeviceWidth and DeviceHeight (2208 / 1104 = 2),
            // in line with the fixed 2.0 that Convert returns.
            return 1104.0;
        }

        /*
         * Not implemented on non-mobile runtime environments
         */
        public virtual double Height()
        {
            return 621.0;
        }

        /*
         * Not implemented on non-mobile runtime environments
         */
        public virtual double Convert(double deviceSize)
        {
            // Ignores deviceSize and always returns 2.0.
            return 2.0;
        }

        /*
         * Not implemented on non-mobile runtime environments
         */
        public virtual void Prepare()
        {
        }
    }
}
