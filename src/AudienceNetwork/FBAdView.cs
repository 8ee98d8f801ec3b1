/*
 * Declares the banner position and size options and the ad-view callback delegates; the internal
 * variants add an int uniqueId ahead of any error string.
 */
using UnityEngine;

namespace AudienceNetwork
{
    public enum AdPosition
    {
        CUSTOM,
        TOP,
        BOTTOM
    }

    public enum AdSize
    {
        BANNER_HEIGHT_50,
        BANNER_HEIGHT_90,
        RECTANGLE_HEIGHT_250
    }

    public delegate void FBAdViewBridgeCallback();

    public delegate void FBAdViewBridgeErrorCallback(string error);

    internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);

    internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);
}
