using UnityEngine;
using UnityEngine.UI;

namespace OBTAVEL.SceneManagement
{
	[RequireComponent(typeof(Image))]
	public class LoadingIndicator : MonoBehaviour 
	{
		Image indicator;

		void Awake()
		{
			indicator = GetComponent<Image>();
		}

		/// <summary>
		/// Increases loading indicator depends on what percent loading in progress
		/// </summary>
		void UpdateIndicator(float progress)
		{
			indicator.fillAmount = progress;
		}

		void OnEnable()
		{
			UpdateIndicator(0);
			SceneLoaderBase.OnLoadProgressChange += UpdateIndicator;
		}

		void OnDisable()
		{
			SceneLoaderBase.OnLoadProgressChange -= UpdateIndicator;
		}
	}
}
