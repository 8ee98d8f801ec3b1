/*
 * Interstitial callback delegates; the internal ones take an int uniqueId before any error string.
 */
using UnityEngine;

namespace AudienceNetwork
{
    public delegate void FBInterstitialAdBridgeCallback();

    public delegate void FBInterstitialAdBridgeErrorCallback(string error);

    internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);

    internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);
}
