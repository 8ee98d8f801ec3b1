/*
 * Subclass of OBTAVEL.ServiceMessage listed in the component menu as UI/OBTAVEL/Service Message,
 * adding nothing.
 */
namespace OBTAVEL.Linker
{
    [UnityEngine.AddComponentMenu("UI/OBTAVEL/Service Message")]
    public class ServiceMessage : OBTAVEL.ServiceMessage
    {
    }
}
