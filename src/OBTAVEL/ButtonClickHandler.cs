using UnityEngine;
using UnityEngine.UI;

namespace OBTAVEL
{
	/// <summary>
	/// Base of the buttons that act when the Button on the same object is clicked: the click calls OnButtonClick.
	/// </summary>
	[RequireComponent(typeof(Button))]
	public abstract class ButtonClickHandler : MonoBehaviour
	{
		protected virtual void Awake()
		{
			GetComponent<Button>().onClick.AddListener(OnButtonClick);
		}

		protected abstract void OnButtonClick();
	}
}
