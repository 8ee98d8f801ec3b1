/*
 * Subclass of PromoPlugin.MovableObject in the Linker namespace, hidden from the component menu,
 * adding no members.
 */
using PromoPlugin;
using OBTAVEL.Diagnostics;

namespace OBTAVEL.Linker
{
    [UnityEngine.AddComponentMenu("")]
    public class MovableObject : PromoPlugin.MovableObject
    {
    }
}
