/*
 * Deprecated subclass of OBTAVEL.QualitySettingsMenu, hidden from the component menu, adding only
 * the LinkerWarning field lm.
 */
using OBTAVEL.Diagnostics;

namespace OBTAVEL.Linker
{
    [UnityEngine.AddComponentMenu("")]
    [System.Obsolete("Deprecated")]
    public class QualitySettingsMenu : OBTAVEL.QualitySettingsMenu
    {
        public LinkerWarning lm;
    }
}
