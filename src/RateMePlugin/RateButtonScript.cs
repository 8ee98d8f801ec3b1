/*
 * Rate button that stays non-interactive until StarScript reports a star click, unless ignoreStars
 * is set. The Animator is enabled only at that point.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace RateMePlugin
{
	[RequireComponent(typeof(Button))]
	public class RateButtonScript : MonoBehaviour, IPointerClickHandler
	{
		/// <summary>
		/// Raised on click only while the button is interactable.
		/// </summary>
		public static event Action OnRateClicked;

		public bool ignoreStars;
		public Animator animator;

		private Button btn;

		public void Awake()
		{
			btn = GetComponent<Button>();
		}

		public void OnEnable()
		{
			if (!ignoreStars)
			{
				btn.interactable = false;

				StarScript.OnStarClicked += OnStarClicked;

				if (animator)
					animator.enabled = false;
			}
		}

		public void OnDisable()
		{
			if (!ignoreStars)
				StarScript.OnStarClicked -= OnStarClicked;
		}

		/// <summary>
		/// The star's result and value are ignored; any star click unlocks the button.
		/// </summary>
		void OnStarClicked(bool _positive, float x)
		{
			btn.interactable = true;

			if (animator)
				animator.enabled = true;
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			// With ignoreStars set there is no star choice, so the rating is marked positive
			// before the event fires.
			if(ignoreStars)
				RateMeModule.positive = true;
			if(btn.interactable && OnRateClicked != null)
				OnRateClicked();
		}
	}
}
