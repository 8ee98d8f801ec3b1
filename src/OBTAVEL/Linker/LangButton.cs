/*
 * Deprecated subclass of OBTAVEL.Localization.LangButton, hidden from the component menu, adding
 * only the LinkerWarning field lm.
 */
using OBTAVEL.Diagnostics;
using OBTAVEL.Localization;

namespace OBTAVEL.Linker
{
    [UnityEngine.AddComponentMenu("")]
    [System.Obsolete("Deprecated")]
    public class LangButton : OBTAVEL.Localization.LangButton
    {
        public LinkerWarning lm;
    }
}
