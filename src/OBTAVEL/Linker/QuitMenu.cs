/*
 * Deprecated subclass of OBTAVEL.QuitMenu, hidden from the component menu, adding only the
 * LinkerWarning field lm.
 */
using OBTAVEL.Diagnostics;

namespace OBTAVEL.Linker
{
    [UnityEngine.AddComponentMenu("")]
    [System.Obsolete("Deprecated")]
    public class QuitMenu : OBTAVEL.QuitMenu
    {
        public LinkerWarning lm;
    }
}
