/*
 * Tells its subscribers when the screen's orientation changes; it watches the orientation once a
 * frame from the first subscription on.
 */
using System;
using System.Collections;
using UnityEngine;

namespace OBTAVEL.ADS.Core.Mediation.Common
{
	public static class DeviceOrientationMonitor
	{
		private static Action on_orientation_changed;
		private static Coroutine watch;
		private static ScreenOrientation orientation;

		public static event Action OnOrientationChanged
		{
			add
			{
				on_orientation_changed += value;
				if (watch == null)
				{
					orientation = Screen.orientation;
					watch = CoroutineHandler.Start(Watch(), true);
				}
			}
			remove
			{
				on_orientation_changed -= value;
			}
		}

		private static IEnumerator Watch()
		{
			while (true)
			{
				yield return null;
				if (Screen.orientation != orientation)
				{
					orientation = Screen.orientation;
					if (on_orientation_changed != null)
					{
						on_orientation_changed();
					}
				}
			}
		}
	}
}
