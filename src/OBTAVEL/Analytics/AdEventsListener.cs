using System;
using OBTAVEL.ADS.Core;

namespace OBTAVEL.Analytics
{
	/// <summary>
	/// Reports ad events as they happen: the network, the kind of ad and whether it succeeded.
	/// </summary>
	public static class AdEventsListener
	{
		public static event Action<string, AdType, bool> OnAdEvent;

		internal static void AdEvent(string network, AdType type, bool success)
		{
			if (OnAdEvent != null)
				OnAdEvent(network, type, success);
		}
	}
}
