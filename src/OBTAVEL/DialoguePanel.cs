using DG.Tweening;
using UnityEngine;

namespace OBTAVEL
{
	/// <summary>
	/// A dialogue panel (this object) that is shown by scaling it up from nothing and hidden by scaling it down, or at once without the tween. It stays active while hidden, so the scene can still find it.
	/// </summary>
	public class DialoguePanel : MonoBehaviour
	{
		const float tween_time = 0.3f;

		protected virtual void ShowPannel(bool show, bool use_tween = true)
		{
			transform.DOKill();
			float scale = show ? 1f : 0f;
			if (use_tween)
				transform.DOScale(scale, tween_time);
			else
				transform.localScale = Vector3.one * scale;
		}
	}
}
