// Stand-in for DOTween's ShortcutExtensions: the Transform tweens and the per-target Kill/Pause/Play the game calls.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		static Tweener V3(Transform t, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
		{
			return DOTween.Add(new ValueTweener<Vector3>(t, get, set, end, duration, Values.AddV3, Values.LerpV3));
		}
		static Tweener F(Transform t, Func<float> get, Action<float> set, float end, float duration)
		{
			return DOTween.Add(new ValueTweener<float>(t, get, set, end, duration, Values.AddF, Values.LerpF));
		}

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			return V3(target, () => target.position, v => target.position = v, endValue, duration);
		}
		public static Tweener DOMoveX(this Transform target, float endValue, float duration)
		{
			return F(target, () => target.position.x, x => { var p = target.position; p.x = x; target.position = p; }, endValue, duration);
		}
		public static Tweener DOMoveY(this Transform target, float endValue, float duration)
		{
			return F(target, () => target.position.y, y => { var p = target.position; p.y = y; target.position = p; }, endValue, duration);
		}
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
		{
			return V3(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
		}
		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
		{
			return F(target, () => target.localPosition.x, x => { var p = target.localPosition; p.x = x; target.localPosition = p; }, endValue, duration);
		}

		// Turns by the shortest way on each axis from the rotation at start to the given euler angles.
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
		{
			var tw = new ValueTweener<Vector3>(target, () => target.eulerAngles, v => target.rotation = Quaternion.Euler(v), endValue, duration, Values.AddV3, Values.LerpV3);
			tw.adjustEnd = (from, to) => from + new Vector3(Wrap(to.x - from.x), Wrap(to.y - from.y), Wrap(to.z - from.z));
			return DOTween.Add(tw);
		}
		static float Wrap(float d)
		{
			d %= 360f;
			if (d > 180f) d -= 360f;
			else if (d < -180f) d += 360f;
			return d;
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return V3(target, () => target.localScale, v => target.localScale = v, endValue, duration);
		}
		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
		}
		public static Tweener DOScaleY(this Transform target, float endValue, float duration)
		{
			return F(target, () => target.localScale.y, y => { var s = target.localScale; s.y = y; target.localScale = s; }, endValue, duration);
		}

		// Moves in a straight line to endValue while hopping numJumps times, each arc jumpPower high (world Y).
		public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			int jumps = Math.Max(1, numJumps);
			var hop = new ValueTweener<Vector3>(target, () => target.position, v => target.position = snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v,
				endValue, duration, Values.AddV3, (a, b, t) =>
				{
					float p = t * jumps;
					p -= (float)Math.Floor(p);
					if (t >= 1f) p = 0f;
					return a + (b - a) * t + Vector3.up * (jumpPower * 4f * p * (1f - p));
				});
			hop.ease = Ease.Linear;
			var s = DOTween.Sequence().Append(hop);
			s.target = target;
			s.ease = Ease.OutQuad;
			return s;
		}

		public static int DOKill(this Component target, bool complete = false) { return DOTween.ForTarget(target, t => { t.DoKill(complete); return true; }); }
		public static int DOPause(this Component target) { return DOTween.ForTarget(target, t => { bool was = t.playing; t.playing = false; return was; }); }
		public static int DOPlay(this Component target) { return DOTween.ForTarget(target, t => { bool was = t.playing; if (!t.completed) t.playing = true; return !was && t.playing; }); }
	}
}
