/*
 * Deprecated subclass of OBTAVEL.Alignment, hidden from the component menu, adding only the
 * LinkerWarning field lm.
 */
using OBTAVEL.Diagnostics;

namespace OBTAVEL.Linker
{
    [UnityEngine.AddComponentMenu("")]
    [System.Obsolete("Deprecated")]
    public class Alignment : OBTAVEL.Alignment
    {
        public LinkerWarning lm;
    }
}
