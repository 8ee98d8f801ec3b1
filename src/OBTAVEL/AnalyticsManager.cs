using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace OBTAVEL
{
	/// <summary>
	/// Analytics events. No analytics service is built in: each event is written to the log with its parameters and the game mode.
	/// </summary>
	public static class AnalyticsManager
	{
		public static AnalyticsGameMode game_mode;

		public static void Log(string eventName, Dictionary<string, object> parameters)
		{
			var line = new StringBuilder("Analytics ").Append(eventName).Append(" [").Append(game_mode).Append(']');
			if (parameters != null)
			{
				foreach (var parameter in parameters)
				{
					line.Append(' ').Append(parameter.Key).Append('=').Append(parameter.Value);
				}
			}
			Debug.Log(line.ToString());
		}

		public static void Log(string eventName, string key, string value)
		{
			Log(eventName, new Dictionary<string, object>(1) { { key, value } });
		}
	}
}
