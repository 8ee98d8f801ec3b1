/*
 * Deprecated subclass of OBTAVEL.CanvasBlocker, hidden from the component menu, adding only the
 * LinkerWarning field lm.
 */
using OBTAVEL.Diagnostics;

namespace OBTAVEL.Linker
{
    [UnityEngine.AddComponentMenu("")]
    [System.Obsolete("Deprecated")]
    public class CanvasBlocker : OBTAVEL.CanvasBlocker
    {
        public LinkerWarning lm;
    }
}
