/*
 * Subclass of OBTAVEL.WarningPanel listed in the component menu as UI/OBTAVEL/Warning Panel,
 * adding nothing.
 */
using OBTAVEL.Diagnostics;

namespace OBTAVEL.Linker
{
    [UnityEngine.AddComponentMenu("UI/OBTAVEL/Warning Panel")]
    public class WarningPanel : OBTAVEL.WarningPanel
    {
    }
}
