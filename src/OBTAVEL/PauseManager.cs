using UnityEngine;

namespace OBTAVEL
{
	/// <summary>
	/// The game's pause: game time stops (Time.timeScale 0) and resumes at the scale it had.
	/// </summary>
	public static class PauseManager
	{
		private static float resumeScale = 1f;

		public static bool IsPaused()
		{
			return Time.timeScale == 0f;
		}

		public static void SetPause(bool pause)
		{
			if (pause == IsPaused())
				return;
			if (pause)
			{
				resumeScale = Time.timeScale;
				Time.timeScale = 0f;
			}
			else
				Time.timeScale = resumeScale;
		}

		public static void TogglePause()
		{
			SetPause(!IsPaused());
		}
	}
}
