/*
 * Empty subclasses that expose the PromoPlugin components under this namespace and hide them from
 * the Add Component menu.
 */
using UnityEngine;

namespace PromoPlugin.Linker
{
    [AddComponentMenu("")]
    public class OpenPublishserAccount : PromoPlugin.OpenPublishserAccount { }

    [AddComponentMenu("")]
    public class RotatableObject : PromoPlugin.RotatableObject { }
}
