using UnityEngine;
using UnityEngine.EventSystems;

namespace OBTAVEL
{
    /// <summary>
    /// Open URL button.
    /// </summary>
    [AddComponentMenu("UI/OBTAVEL/Open URL Button"), DisallowMultipleComponent]
    public class OpenURL : PointerClickBase
    {
        /// <summary>
        /// The URL.
        /// </summary>
        public string URL = "http://www.studio-site.example/";

        /// <summary>
        /// Raises the pointer click event.
        /// </summary>
        /// <param name="eventData">Event data.</param>
        public override void Click(PointerEventData eventData = null)
        {
            Application.OpenURL(URL);
        }
    }
}
