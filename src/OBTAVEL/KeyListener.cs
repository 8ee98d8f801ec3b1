using System;
using System.Collections.Generic;
using UnityEngine;

namespace OBTAVEL
{
	/// <summary>
	/// Reports presses of the registered keys to OnKeyPressed.
	/// </summary>
	public static class KeyListener
	{
		private static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static event Action<KeyCode> OnKeyPressed;

		/// <summary>
		/// Listens for the key and subscribes the handler; OnKeyPressed -= handler undoes it.
		/// </summary>
		public static void AddKey(KeyCode key, Action<KeyCode> handler)
		{
			keys.Add(key);
			OnKeyPressed -= handler;
			OnKeyPressed += handler;
		}

		internal static void Process()
		{
			foreach (var key in new List<KeyCode>(keys))
				if (Input.GetKeyDown(key) && OnKeyPressed != null)
					OnKeyPressed(key);
		}
	}
}
