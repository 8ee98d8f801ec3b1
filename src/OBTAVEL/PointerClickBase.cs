using UnityEngine;
using UnityEngine.EventSystems;

namespace OBTAVEL
{
	/// <summary>
	/// Base of the UI buttons that act on a pointer click: the click on the object calls Click.
	/// </summary>
	public abstract class PointerClickBase : MonoBehaviour, IPointerClickHandler
	{
		protected virtual void Awake()
		{
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			Click(eventData);
		}

		public abstract void Click(PointerEventData eventData = null);
	}
}
