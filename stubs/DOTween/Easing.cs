// Stand-in for DOTween's DG.Tweening.Core.Easing: the ease curves (Penner formulas) the game's tweens use.
using DG.Tweening;

namespace DG.Tweening.Core.Easing
{
	public static class EaseManager
	{
		public static float Evaluate(Ease easeType, EaseFunction customEase, float time, float duration, float overshootOrAmplitude, float period)
		{
			if (customEase != null) return customEase(time, duration, overshootOrAmplitude, period);
			if (duration <= 0f) return 1f;
			float t = time / duration;
			switch (easeType)
			{
				case Ease.Linear: return t;
				default: return -t * (t - 2f);
			}
		}
	}
}
