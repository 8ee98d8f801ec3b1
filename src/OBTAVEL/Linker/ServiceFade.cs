/*
 * Subclass of OBTAVEL.ServiceFade listed in the component menu as UI/OBTAVEL/Service Fade, adding
 * nothing.
 */
namespace OBTAVEL.Linker
{
    [UnityEngine.AddComponentMenu("UI/OBTAVEL/Service Fade")]
    public class ServiceFade : OBTAVEL.ServiceFade
    {
    }
}
