/*
 * Deprecated subclass of OBTAVEL.EndlessRotation, hidden from the component menu, adding only the
 * LinkerWarning field lm.
 */
using OBTAVEL.Diagnostics;

namespace OBTAVEL.Linker
{
    [UnityEngine.AddComponentMenu("")]
    [System.Obsolete("Deprecated")]
    public class EndlessRotation : OBTAVEL.EndlessRotation
    {
        public LinkerWarning lm;
    }
}
