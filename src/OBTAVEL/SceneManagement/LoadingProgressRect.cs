/*
 * Progress bar that stretches a RectTransform horizontally with scene-load progress while the
 * component is enabled.
 */
using UnityEngine;

namespace OBTAVEL.SceneManagement
{
	[RequireComponent(typeof(RectTransform))]
	public class LoadingProgressRect : MonoBehaviour 
	{
		RectTransform transform;

		void Awake()
		{
			transform = GetComponent<RectTransform>();
		}

		void OnEnable()
		{
			// Resets the bar to empty before subscribing, so an earlier load's width is not shown.
			OnLoadProgressChange(0);
			SceneLoaderBase.OnLoadProgressChange += OnLoadProgressChange;
		}

		void OnDisable()
		{
			SceneLoaderBase.OnLoadProgressChange -= OnLoadProgressChange;
		}

		void OnLoadProgressChange(float percent)
		{
			// With anchorMin.x at 0, the rect spans that fraction of its parent's width; 0.25
			// fills a quarter.
			transform.anchorMax = new Vector2(percent, 1);
		}
	}
}
