/*
 * Abstract scene offer with priority 50 that shows the rate-me dialogue and then resumes the scene
 * switch it interrupted.
 */
using System;
using UnityEngine;
using OBTAVEL;
using OBTAVEL.SceneManagement;

namespace RateMePlugin
{
	public abstract class RataMeBaseOffer : SceneOfferBase
	{
		protected RataMeBaseOffer()
		{
		}

		public override int priority { get { return 50; } }

		public override bool IsEmpty()
		{
			// Outside the editor, the offer counts as empty on every platform except Android.
			bool is_available = Application.isEditor || Application.platform == RuntimePlatform.Android;
			return !is_available || base.IsEmpty();
		}

		public override bool CanBeShown(string current_scene)
		{
			// The base offer never asks to be shown, so a subclass must override this for the
			// offer to fire.
			return false;
		}

		public override OfferReply OnShow(string current_scene)
		{
			// The handler is added before the dialogue opens and removes itself on close, so each
			// showing resumes the switch once.
			RateMeModule.OnCloseDialogue += OnCloseDialog;
			RateMeModule.ShowDialogue(true, true, true);
			OnShowDialog(current_scene, target_scene);
			return base.OnShow(current_scene);
		}

		void OnCloseDialog(bool positive)
		{
			RateMeModule.OnCloseDialogue -= OnCloseDialog;
			// Resumes the switch to whatever scene SceneLoaderBase suspended, whatever answer the
			// user gave.
			SceneLoaderBase.SwitchToScene(SceneLoaderBase.GetSuspendedSceneName());
		}

		#region Deprecated methods
		[Obsolete("Deprecated! Use override CanBeShown() instead.")]
		protected virtual bool ExtraConditions(string current_scene, string target_scene)
		{
			return true;
		}

		[Obsolete("Deprecated! Use override OnShow() instead.")]
		protected virtual void OnShowDialog(string current_scene, string target_scene)
		{
		}

		[Obsolete("Deprecated! Use override CanBeShown() instead. Will be deleted in the future.")]
		public virtual bool IsCanBeShown(string current_scene)
		{
			return true;
		}
		#endregion
	}
}
