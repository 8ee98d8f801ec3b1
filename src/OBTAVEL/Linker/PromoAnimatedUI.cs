/*
 * Subclass of PromoPlugin.PromoAnimatedUI in the Linker namespace, hidden from the component menu,
 * adding no members.
 */
using PromoPlugin;

namespace OBTAVEL.Linker
{
    [UnityEngine.AddComponentMenu("")]
    public class PromoAnimatedUI : PromoPlugin.PromoAnimatedUI
    {
    }
}
