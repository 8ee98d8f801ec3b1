/*
 * Deprecated subclass of OBTAVEL.SmartAspectRatio, hidden from the component menu, adding no
 * members.
 */
namespace OBTAVEL.Linker
{
    [UnityEngine.AddComponentMenu("")]
    [System.Obsolete("Deprecated")]
    public class SmartAspectRatio : OBTAVEL.SmartAspectRatio
    {

    }
}
