using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace OBTAVEL
{
	/// <summary>
	/// Calls the actions given to OnClick when the object is clicked.
	/// </summary>
	public class PointerClickHandler : MonoBehaviour, IPointerClickHandler
	{
		Action<PointerEventData> on_click;

		public void OnClick(Action<PointerEventData> action)
		{
			on_click += action;
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			if (on_click != null)
				on_click(eventData);
		}
	}
}
