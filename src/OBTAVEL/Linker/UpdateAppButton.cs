/*
 * Deprecated subclass of OBTAVEL.UpdateAppButton, hidden from the component menu, adding only the
 * LinkerWarning field lm.
 */
using OBTAVEL.Diagnostics;

namespace OBTAVEL.Linker
{
    [UnityEngine.AddComponentMenu("")]
    [System.Obsolete("Deprecated")]
    public class UpdateAppButton : OBTAVEL.UpdateAppButton
    {
        public LinkerWarning lm;
    }
}
