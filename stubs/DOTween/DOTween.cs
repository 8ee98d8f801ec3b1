// Stand-in for DOTween (DG.Tweening): tweens and sequences advanced every frame by Time.deltaTime from a hidden driver object.
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening.Core.Easing;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
	public enum Ease { Linear, OutQuad }
	public enum LoopType { Restart, Yoyo }
	public enum LogBehaviour { ErrorsOnly }
	public delegate void TweenCallback();
	public delegate float EaseFunction(float time, float duration, float overshootOrAmplitude, float period);

	public abstract class Tween
	{
		internal object target;
		internal float duration, elapsed, startTime, lastTime;
		internal int loops = 1;
		internal LoopType loopType;
		internal Ease ease = Ease.OutQuad;
		internal EaseFunction customEase;
		internal bool relative, playing = true, active = true, started, completed;
		internal TweenCallback onComplete, onUpdate;
		internal Sequence owner;

		internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }
		internal float Eased(float pos) { return duration <= 0f ? 1f : EaseManager.Evaluate(ease, customEase, pos, duration, 1.70158f, 0f); }
		internal abstract void Startup();
		internal abstract void Render(int loop, float pos);

		// Puts the tween at time t of its whole run (all loops): start values are read on the first call.
		internal void Goto(float t)
		{
			if (!started) { started = true; Startup(); }
			int loop = 0;
			float pos = duration;
			if (duration > 0f)
			{
				if (t >= FullDuration) loop = loops - 1;
				else { loop = (int)(t / duration); pos = t - loop * duration; }
				if (loopType == LoopType.Yoyo && loop % 2 == 1) pos = duration - pos;
			}
			Render(loop, pos);
		}

		internal virtual bool TargetLost() { return target is Object o && o == null; }

		internal void DoKill(bool complete)
		{
			if (!active) return;
			if (complete && !completed && !float.IsInfinity(FullDuration))
			{
				elapsed = FullDuration;
				Goto(elapsed);
				completed = true;
				DOTween.Call(onComplete);
			}
			active = playing = false;
			DOTween.s_tweens.Remove(this);
		}
	}

	public abstract class Tweener : Tween { }

	internal sealed class ValueTweener<T> : Tweener
	{
		readonly Func<T> getter;
		readonly Action<T> setter;
		readonly T endValue;
		readonly Func<T, T, T> add;
		readonly Func<T, T, float, T> lerp;
		internal Func<T, T, T> adjustEnd;
		T from, to;

		internal ValueTweener(object target, Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, T> add, Func<T, T, float, T> lerp)
		{
			this.target = target; this.getter = getter; this.setter = setter; this.endValue = endValue; this.duration = duration; this.add = add; this.lerp = lerp;
		}

		internal override void Startup()
		{
			from = getter();
			to = relative ? add(from, endValue) : endValue;
			if (adjustEnd != null) to = adjustEnd(from, to);
		}

		internal override void Render(int loop, float pos) { setter(lerp(from, to, Eased(pos))); }
	}

	public sealed class Sequence : Tween
	{
		readonly List<Tween> children = new List<Tween>();
		List<Tween> ordered;
		float lastInsert, seqTime;
		int lastLoop;

		internal Sequence() { ease = Ease.Linear; }

		public Sequence Append(Tween t) { return Insert(duration, t); }
		public Sequence Join(Tween t) { return Insert(lastInsert, t); }
		public Sequence Insert(float atPosition, Tween t)
		{
			if (t == null || !t.active || t.owner != null || started) return this;
			DOTween.s_tweens.Remove(t);
			t.owner = this;
			t.startTime = lastInsert = atPosition;
			children.Add(t);
			duration = Math.Max(duration, atPosition + t.FullDuration);
			return this;
		}

		internal override bool TargetLost() { return base.TargetLost() || children.Any(c => c.TargetLost()); }
		internal override void Startup() { ordered = children.OrderBy(c => c.startTime).ToList(); }

		internal override void Render(int loop, float pos)
		{
			if (loop != lastLoop)
			{
				if (loopType == LoopType.Restart) { Seek(duration); Seek(0f); }
				else Seek(lastLoop % 2 == 0 ? duration : 0f);
				lastLoop = loop;
			}
			Seek(Eased(pos) * duration);
		}

		// Moves the nested tweens to sequence time t; going back, the later ones are rewound first.
		void Seek(float t)
		{
			bool back = t < seqTime;
			seqTime = t;
			for (int i = 0; i < ordered.Count; i++)
			{
				var c = ordered[back ? ordered.Count - 1 - i : i];
				if (!c.active || (!c.started && t < c.startTime)) continue;
				float ct = Math.Min(Math.Max(t - c.startTime, 0f), c.FullDuration);
				if (c.started && ct == c.lastTime) continue;
				c.lastTime = ct;
				c.Goto(ct);
				DOTween.Call(c.onUpdate);
				if (ct < c.FullDuration) c.completed = false;
				else if (!c.completed) { c.completed = true; DOTween.Call(c.onComplete); }
			}
		}
	}

	public static class DOTween
	{
		internal static readonly List<Tween> s_tweens = new List<Tween>();
		static DOTweenDriver s_driver;

		public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null) { Driver(); }

		public static Sequence Sequence() { return Add(new Sequence()); }

		public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
		{
			return Add(new ValueTweener<Vector3>(null, getter, setter, endValue, duration, Values.AddV3, Values.LerpV3));
		}

		internal static T Add<T>(T t) where T : Tween
		{
			Driver();
			s_tweens.Add(t);
			return t;
		}

		static void Driver()
		{
			if (s_driver != null) return;
			var go = new GameObject("[DOTween]");
			go.hideFlags = HideFlags.HideAndDontSave;
			Object.DontDestroyOnLoad(go);
			s_driver = go.AddComponent<DOTweenDriver>();
		}

		internal static void Call(TweenCallback cb)
		{
			if (cb == null) return;
			try { cb(); }
			catch (Exception ex) { Debug.LogException(ex); }
		}

		internal static void Step(float dt)
		{
			foreach (var t in s_tweens.ToArray())
			{
				if (!t.active || !t.playing) continue;
				if (t.TargetLost()) { t.active = t.playing = false; s_tweens.Remove(t); continue; }
				t.elapsed += dt;
				if (t.elapsed >= t.FullDuration - 1e-5f) t.elapsed = t.FullDuration;
				try { t.Goto(t.elapsed); }
				catch (Exception ex) { Debug.LogWarning("DOTween: a tween was killed after an error in its target: " + ex.Message); t.DoKill(false); continue; }
				Call(t.onUpdate);
				if (t.active && t.elapsed >= t.FullDuration)
				{
					t.completed = true;
					t.playing = false;
					Call(t.onComplete);
					t.DoKill(false);
				}
			}
		}

		internal static int ForTarget(object target, Func<Tween, bool> act)
		{
			int n = 0;
			foreach (var t in s_tweens.ToArray()) if (t.active && ReferenceEquals(t.target, target) && act(t)) n++;
			return n;
		}
	}

	internal sealed class DOTweenDriver : MonoBehaviour
	{
		void Update() { DOTween.Step(Time.deltaTime); }
	}

	internal static class Values
	{
		internal static readonly Func<float, float, float> AddF = (a, b) => a + b;
		internal static readonly Func<float, float, float, float> LerpF = (a, b, t) => a + (b - a) * t;
		internal static readonly Func<Vector3, Vector3, Vector3> AddV3 = (a, b) => a + b;
		internal static readonly Func<Vector3, Vector3, float, Vector3> LerpV3 = (a, b, t) => a + (b - a) * t;
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null) { t.ease = ease; t.customEase = null; } return t; }
		public static T SetEase<T>(this T t, EaseFunction customEase) where T : Tween { if (t != null) t.customEase = customEase; return t; }
		public static T SetLoops<T>(this T t, int loops) where T : Tween { return SetLoops(t, loops, t == null ? LoopType.Restart : t.loopType); }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			if (t == null || t.started) return t;
			t.loops = loops < 0 ? -1 : Math.Max(1, loops);
			t.loopType = loopType;
			return t;
		}
		public static T SetRelative<T>(this T t) where T : Tween { if (t != null && !t.started) t.relative = true; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }
		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onUpdate = action; return t; }
	}

	public static class TweenExtensions
	{
		public static void Kill(this Tween t, bool complete = false) { if (t != null && t.owner == null) t.DoKill(complete); }
		public static T Pause<T>(this T t) where T : Tween { if (t != null && t.active && t.owner == null) t.playing = false; return t; }
		public static T Play<T>(this T t) where T : Tween { if (t != null && t.active && t.owner == null && !t.completed) t.playing = true; return t; }
		public static float Duration(this Tween t, bool includeLoops = true) { return t == null ? 0f : includeLoops ? t.FullDuration : t.duration; }
	}
}
