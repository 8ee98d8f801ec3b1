/*
 * Deprecated subclass of OBTAVEL.PausePanel, hidden from the component menu, adding only the
 * LinkerWarning field lm.
 */
using OBTAVEL.Diagnostics;

namespace OBTAVEL.Linker
{
    [UnityEngine.AddComponentMenu("")]
    [System.Obsolete("Deprecated")]
    public class PausePanel : OBTAVEL.PausePanel
    {
        public LinkerWarning lm;
    }
}
