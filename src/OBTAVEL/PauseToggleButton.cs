/*
 * On click, sets EspaceQuit's isShow flag, closes the banner, shows an interstitial ad, and then
 * toggles pause through PauseManager.
 */
using UnityEngine;

namespace OBTAVEL
{
    /// <summary>
    /// Pause toggle button.
    /// </summary>
    [AddComponentMenu("UI/OBTAVEL/Pause Toggle Button"), DisallowMultipleComponent]
    public class PauseToggleButton : ButtonClickHandler
    {
        /// <summary>
        /// Raises the button click event.
        /// </summary>
        protected override void OnButtonClick()
        {
            EspaceQuit.instance.isShow = true;
            CytarenSdk.Instance.CloseBanner();
            
            // The PANGOLIN SDK type uses ShowInterstitialTime; every other SDK type uses
            // ShowInterstitial.
            if (CytarenSdk.Instance.CurrentSdkType == AdSdkType.PANGOLIN)
            {
                CytarenSdk.Instance.ShowInterstitialTime();
            }
            else
            {
                CytarenSdk.Instance.ShowInterstitial();
            }
            PauseManager.TogglePause();
        }
    }
}
