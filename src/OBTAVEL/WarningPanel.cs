using UnityEngine;
using UnityEngine.UI;

namespace OBTAVEL
{
	/// <summary>
	/// A "Please wait..." message over the screen, built at run time; it can block touches and show a busy indicator,
	/// and is destroyed when hidden.
	/// </summary>
	public class WarningPanel : MonoBehaviour
	{
		/// <summary>
		/// Shows the message; with_indicator adds the busy indicator, block_input stops touches reaching the scene.
		/// </summary>
		public static WarningPanel ShowPleaseWait(bool with_indicator, bool block_input)
		{
			var go = new GameObject("WarningPanel", typeof(RectTransform));
			var canvas = go.AddComponent<Canvas>();
			canvas.renderMode = RenderMode.ScreenSpaceOverlay;
			canvas.sortingOrder = short.MaxValue - 1;

			var back = Stretched("Background", go.transform).AddComponent<Image>();
			back.color = new Color(0f, 0f, 0f, 0.5f);
			back.raycastTarget = block_input;

			var text = Stretched("Message", go.transform).AddComponent<Text>();
			text.text = "Please wait...";
			text.alignment = TextAnchor.MiddleCenter;

			if (with_indicator)
				Stretched("Indicator", go.transform).AddComponent<Image>().raycastTarget = false;

			Debug.Log("WarningPanel: " + text.text);
			return go.AddComponent<WarningPanel>();
		}

		static GameObject Stretched(string name, Transform parent)
		{
			var go = new GameObject(name, typeof(RectTransform));
			var rect = (RectTransform)go.transform;
			rect.SetParent(parent, false);
			rect.anchorMin = Vector2.zero;
			rect.anchorMax = Vector2.one;
			rect.sizeDelta = Vector2.zero;
			return go;
		}

		/// <summary>
		/// Hides the message after delay seconds of real time (0: at once).
		/// </summary>
		public WarningPanel HideMessage(float delay = 0)
		{
			if (delay <= 0f)
				Destroy(gameObject);
			else
				DelayedCallHandler.Invoke(this, () => Destroy(gameObject), delay, true, false);
			return this;
		}
	}
}
