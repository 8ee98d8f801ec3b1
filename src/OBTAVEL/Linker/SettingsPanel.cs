/*
 * Deprecated subclass of the Linker DialoguePanel, hidden from the component menu, so it carries
 * that class's lm and declares its own.
 */
using OBTAVEL.Diagnostics;

namespace OBTAVEL.Linker
{
    [UnityEngine.AddComponentMenu("")]
    [System.Obsolete("Deprecated")]
    public class SettingsPanel : DialoguePanel
    {
        public LinkerWarning lm;
    }
}
