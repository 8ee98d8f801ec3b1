// Stand-in for the Umeng analytics SDK's Umeng.Analytics: the session and its events are kept in memory, nothing is sent.
using System.Collections.Generic;

namespace Umeng
{
	public static class Analytics
	{
		/// The app key and channel of the started session (null until started).
		public static string AppKey;
		public static string ChannelId;
		/// Events in the order sent: (event id, label).
		public static readonly List<KeyValuePair<string, string>> Events = new List<KeyValuePair<string, string>>();
		public static bool Paused;

		public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
		{
			AppKey = appKey;
			ChannelId = channelId;
		}

		public static void Event(string eventId, string label)
		{
			Events.Add(new KeyValuePair<string, string>(eventId, label));
		}

		public static void onPause() { Paused = true; }
		public static void onResume() { Paused = false; }
		public static void onKillProcess() { Paused = true; }
	}
}
