using System;
using System.Collections.Concurrent;
using UnityEngine;

namespace OBTAVEL
{
	/// <summary>
	/// Runs actions on the main thread in the next frame; Add may be called from any thread.
	/// </summary>
	public static class NextFrameCall
	{
		private static readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();
		private static bool savePrefs;

		public static void Add(Action action)
		{
			queue.Enqueue(action);
		}

		/// <summary>
		/// Saves PlayerPrefs once in the next frame, however often it is asked for.
		/// </summary>
		public static void SavePrefs()
		{
			savePrefs = true;
		}

		internal static void Process()
		{
			int count = queue.Count;
			for (int i = 0; i < count && queue.TryDequeue(out var action); i++)
			{
				try
				{
					action();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
			if (savePrefs)
			{
				savePrefs = false;
				PlayerPrefs.Save();
			}
		}
	}
}
