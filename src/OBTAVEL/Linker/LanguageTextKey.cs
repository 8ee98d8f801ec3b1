/*
 * Deprecated subclass of OBTAVEL.Localization.LanguageTextKey, hidden from the component menu,
 * adding only the LinkerWarning field lm.
 */
using OBTAVEL.Diagnostics;
using OBTAVEL.Localization;

namespace OBTAVEL.Linker
{
    [UnityEngine.AddComponentMenu("")]
    [System.Obsolete("Deprecated")]
    public class LanguageTextKey : OBTAVEL.Localization.LanguageTextKey
    {
        public LinkerWarning lm;
    }
}
