/*
 * Deprecated subclass of OBTAVEL.Localization.SlidingPanel, hidden from the component menu, adding
 * only the LinkerWarning field lm.
 */
using OBTAVEL.Diagnostics;
using OBTAVEL.Localization;

namespace OBTAVEL.Linker
{
    [UnityEngine.AddComponentMenu("")]
    [System.Obsolete("Deprecated")]
    public class SlidingPanel : OBTAVEL.Localization.SlidingPanel
    {
        public LinkerWarning lm;
    }
}
