// Stand-in for DOTween's UI module: the UI tween the game calls (Text fade, through Graphic.color).
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class DOTweenModuleUI
	{
		public static Tweener DOFade(this Text target, float endValue, float duration)
		{
			return DOTween.Add(new ValueTweener<float>(target, () => target.color.a, a => { var c = target.color; c.a = a; target.color = c; }, endValue, duration, Values.AddF, Values.LerpF));
		}
	}
}
