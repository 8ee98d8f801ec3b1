/*
 * Text label that shows scene-load progress as a percentage while enabled, subscribing to
 * SceneLoaderBase.OnLoadProgressChange on enable and unsubscribing on disable.
 */
using UnityEngine;
using UnityEngine.UI;

namespace OBTAVEL.SceneManagement
{
	[RequireComponent(typeof(Text))]
	public class LoadingPercent : MonoBehaviour 
	{
		Text percent_field;

		void Awake()
		{
			percent_field = GetComponent<Text>();
		}

		void OnEnable()
		{
			// Cleared so the previous load's value is not shown before the first progress event.
			percent_field.text = string.Empty;
			SceneLoaderBase.OnLoadProgressChange += UpdatePercent;
		}

		void OnDisable()
		{
			SceneLoaderBase.OnLoadProgressChange -= UpdatePercent;
		}

		void UpdatePercent(float percent)
		{
			// "P1" multiplies by 100 and keeps one decimal, so 0.456 becomes about "45.6 %".
			percent_field.text = percent.ToString("P1");
		}
	}
}
