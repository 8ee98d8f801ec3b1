using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace OBTAVEL
{
	/// <summary>
	/// Covers the screen with a black overlay (scene switches, service windows) and shows the loading UI over it.
	/// A ServiceFade object in the scene is used if there is one; otherwise one is built at run time and kept across scenes.
	/// </summary>
	public class ServiceFade : MonoBehaviour
	{
		public Image fade;
		public GameObject loading;

		static ServiceFade instance;
		Coroutine fading;

		void Awake()
		{
			instance = this;
			if (fade == null)
				Build();
		}

		void OnDestroy()
		{
			if (instance == this)
				instance = null;
		}

		void Build()
		{
			var canvas = gameObject.AddComponent<Canvas>();
			canvas.renderMode = RenderMode.ScreenSpaceOverlay;
			canvas.sortingOrder = short.MaxValue;

			fade = Stretched("Fade").AddComponent<Image>();
			fade.color = new Color(0f, 0f, 0f, 0f);
			fade.raycastTarget = false;

			loading = Stretched("Loading");
			var text = loading.AddComponent<Text>();
			text.text = "Loading...";
			text.alignment = TextAnchor.MiddleCenter;
			loading.SetActive(false);
		}

		GameObject Stretched(string name)
		{
			var go = new GameObject(name, typeof(RectTransform));
			var rect = (RectTransform)go.transform;
			rect.SetParent(transform, false);
			rect.anchorMin = Vector2.zero;
			rect.anchorMax = Vector2.one;
			rect.sizeDelta = Vector2.zero;
			return go;
		}

		static ServiceFade Get()
		{
			if (instance == null)
			{
				var go = new GameObject("ServiceFade", typeof(RectTransform));
				DontDestroyOnLoad(go);
				go.AddComponent<ServiceFade>();
			}
			return instance;
		}

		/// <summary>
		/// Brings the overlay's alpha to the value over duration seconds of real time (0: at once), then calls on_done.
		/// </summary>
		public static void FadeScreen(float alpha, float duration, Action on_done = null)
		{
			var service = Get();
			if (service.fading != null)
				service.StopCoroutine(service.fading);
			service.fading = null;
			if (duration <= 0f)
			{
				service.SetAlpha(alpha);
				if (on_done != null)
					on_done();
				return;
			}
			service.fading = service.StartCoroutine(service.Fade(alpha, duration, on_done));
		}

		IEnumerator Fade(float alpha, float duration, Action on_done)
		{
			float from = fade.color.a;
			for (float t = 0f; t < duration; )
			{
				yield return null;
				t += Time.unscaledDeltaTime;
				SetAlpha(Mathf.Lerp(from, alpha, t / duration));
			}
			fading = null;
			if (on_done != null)
				on_done();
		}

		void SetAlpha(float alpha)
		{
			var color = fade.color;
			color.a = alpha;
			fade.color = color;
			fade.raycastTarget = alpha > 0f;
		}

		public static void ShowLoadingUI()
		{
			var service = Get();
			if (service.loading != null)
				service.loading.SetActive(true);
		}

		public static void HideLoadingUI()
		{
			var service = Get();
			if (service.loading != null)
				service.loading.SetActive(false);
		}
	}
}
