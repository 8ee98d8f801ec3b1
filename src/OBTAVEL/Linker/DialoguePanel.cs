/*
 * Deprecated subclass of OBTAVEL.DialoguePanel, hidden from the component menu, adding only the
 * LinkerWarning field lm.
 */
using OBTAVEL.Diagnostics;

namespace OBTAVEL.Linker
{
    [UnityEngine.AddComponentMenu("")]
    [System.Obsolete("Deprecated")]
    public class DialoguePanel : OBTAVEL.DialoguePanel
    {
        public LinkerWarning lm;
    }
}
