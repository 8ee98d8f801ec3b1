/*
 * Deprecated subclass of OBTAVEL.Localization.LangToggle, hidden from the component menu, adding
 * only the LinkerWarning field lm.
 */
using OBTAVEL.Diagnostics;
using OBTAVEL.Localization;

namespace OBTAVEL.Linker
{
    [UnityEngine.AddComponentMenu("")]
    [System.Obsolete("Deprecated")]
    public class LangToggle : OBTAVEL.Localization.LangToggle
    {
        public LinkerWarning lm;
    }
}
