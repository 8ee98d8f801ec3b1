/*
 * Deprecated subclass of OBTAVEL.PointerClickHandler, hidden from the component menu, adding only
 * the LinkerWarning field lm.
 */
using OBTAVEL.Diagnostics;

namespace OBTAVEL.Linker
{
    [UnityEngine.AddComponentMenu("")]
    [System.Obsolete("Deprecated")]
    public class PointerClickHandler : OBTAVEL.PointerClickHandler
    {
        public LinkerWarning lm;
    }
}
