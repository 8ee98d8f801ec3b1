using System;
using System.Collections;
using UnityEngine;

namespace OBTAVEL
{
	/// <summary>
	/// Delayed and repeating calls. realtime: the delay ignores Time.timeScale; keep: the call survives
	/// scene changes. A call whose owner is a destroyed Unity object is dropped.
	/// </summary>
	public static class DelayedCallHandler
	{
		public static Coroutine Invoke(object owner, Action action, float delay, bool realtime, bool keep)
		{
			return CoroutineHandler.Start(Delayed(owner, action, delay, realtime, false), keep);
		}

		public static Coroutine InvokeRepeating(object owner, Action action, float interval, bool realtime, bool keep)
		{
			return CoroutineHandler.Start(Delayed(owner, action, interval, realtime, true), keep);
		}

		public static Coroutine DelayedCall(Action action, float delay, bool keep)
		{
			return CoroutineHandler.Start(Delayed(null, action, delay, true, false), keep);
		}

		public static Coroutine DelayedCallScaled(Action action, float delay, bool keep)
		{
			return CoroutineHandler.Start(Delayed(null, action, delay, false, false), keep);
		}

		private static IEnumerator Delayed(object owner, Action action, float delay, bool realtime, bool repeat)
		{
			do
			{
				if (realtime)
					yield return new WaitForSecondsRealtime(delay);
				else
					yield return new WaitForSeconds(delay);
				if (owner is UnityEngine.Object o && o == null)
					yield break;
				action();
			}
			while (repeat);
		}
	}
}
