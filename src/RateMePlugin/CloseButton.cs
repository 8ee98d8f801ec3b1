/*
 * Any click on any CloseButton raises the shared static OnClose event.
 */
using UnityEngine;
using UnityEngine.EventSystems;


namespace RateMePlugin
{
	public class CloseButton : MonoBehaviour, IPointerClickHandler 
	{
		public delegate void Callback();
		/// <summary>
		/// Because the event is static, subscribers must remove themselves or they outlive their
		/// objects.
		/// </summary>
		public static event Callback OnClose;


		public void OnPointerClick(PointerEventData eventData)
		{
			if (OnClose != null)
				OnClose();
		}
	}
}
