/*
 * Dim background for the rate-me dialog. OnEnable resets the alpha, registers the panel with
 * ExternalLinksManager and calls RateMeModule.PlaySound(true). Update then fades the alpha toward
 * 100/255 using unscaled time, so a timeScale of 0 does not stall the fade. ExternalLinksManager
 * shows or hides the panel through Show, which only changes its scale.
 */
using OBTAVEL;
using UnityEngine;
using UnityEngine.UI;

namespace RateMePlugin
{
	[RequireComponent(typeof(Image))]
	public class PanelScript : MonoBehaviour, IExternalLinkView 
	{
		/// <summary>
		/// 100/255 is roughly 0.39.
		/// </summary>
		const float target_alpha = 100f / 255;
		bool animate = false;
		Image img;

		public void OnEnable()
		{
			ShowBackground();
			ExternalLinksManager.AddLink(this);
			RateMeModule.PlaySound(true);
		}

		public void OnDisable()
		{
			ExternalLinksManager.DeleteLink(this);
		}

		public void Awake()
		{
			img = GetComponent<Image>();
		}

		void ShowBackground()
		{
			SetAlpha(-img.color.a);
			animate = true;
		}

		void ActivatePanel(bool param)
		{
			// Scaling to zero hides the panel without deactivating it, so OnDisable does not run
			// and the link stays registered.
			transform.localScale = param ? Vector3.one : Vector3.zero;
		}

		void Update()
		{
			if (animate)
			{
				float aplha = SetAlpha(Time.unscaledDeltaTime);

				// An exact comparison works because MoveTowards returns the target value itself
				// once the remaining gap fits in one step.
				if (aplha == target_alpha)
				{
					animate = false;
				}
			}
		}

		private float SetAlpha(float step)
		{
			Color clr = img.color;
			clr.a = Mathf.MoveTowards(clr.a, target_alpha, step);
			img.color = clr;
			return clr.a;
		}

		#region IExternalLinkView implementation
		public bool IsStatic { get { return false; } }

		void IExternalLinkView.Show(bool param)
		{
			ActivatePanel(param);
		}
		#endregion
	}
}
