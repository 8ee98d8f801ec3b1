/*
 * Turns each AppLovin event string into a call on AppLovinProvider's static handlers. The text
 * after the last '|' becomes the zone ID, and keyword checks, where the first match wins, pick
 * both the ad type and the handler to run.
 */
using UnityEngine;

namespace OBTAVEL.ADS.Core.Mediation
{
public class AppLovinEventListener : MonoBehaviour
{
    AdType GetAdType(string ev)
    {
        if (ev.Contains("INTER")) return AdType.Interstitial;
        if (ev.Contains("REWARD")) return AdType.Rewarded;
        if (ev.Contains("BANNER")) return AdType.Banner;
        else return AdType.Test;
    }

    string GetZoneID(string ev)
    {
        // With no '|' in the string, LastIndexOf gives -1, so index is 0 and the whole event
        // string becomes the zone ID.
        var index = ev.LastIndexOf('|') + 1;
        return index <= ev.Length ? ev.Substring(index) : string.Empty;
    }

    void onAppLovinEventReceived(string ev)
    {
        var zoneID = GetZoneID(ev);
        Debug.Log("onAppLovinEventReceived :: " + ev);
        if (ev.Contains("DISPLAYED"))
            AppLovinProvider.OnAdShown(GetAdType(ev), zoneID);
        else if (ev.Contains("HIDDEN"))
            AppLovinProvider.OnAdClosed(GetAdType(ev), zoneID);
        else if (ev.Contains("LOAD"))
        {
            var ready = !ev.Contains("FAIL");
            AppLovinProvider.OnAdReadyChanged(GetAdType(ev), zoneID, ready);
        }
        else if (ev.Contains("APPROVED"))
            AppLovinProvider.OnAdCompleted(GetAdType(ev), zoneID);
        else if (ev.Contains("CLICKED"))
            AppLovinProvider.OnAdClicked(GetAdType(ev), zoneID);
    }
}
}
