/*
 * Deprecated class with no base type, hidden from the component menu, whose only member is the
 * LinkerWarning field lm.
 */
using OBTAVEL.Diagnostics;

namespace OBTAVEL.Linker
{
    [UnityEngine.AddComponentMenu("")]
    [System.Obsolete("Deprecated")]
    public class ImageFromBundle
    {
        public LinkerWarning lm;
    }
}
