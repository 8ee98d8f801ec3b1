/*
 * Chartboost option enums for status bar handling, data consent, click errors and level types.
 */
using UnityEngine;

namespace ChartboostSDK
{
	public enum CBStatusBarBehavior
	{
		Ignore,
		RespectButtons,
		Respect
	}

	public enum CBPIDataUseConsent
	{
		/// <summary>
		/// Unknown is -1, so NoBehavioral is 0 and YesBehavioral is 1.
		/// </summary>
		Unknown = -1,
		NoBehavioral,
		YesBehavioral
	}

	public enum CBClickError
	{
		UriInvalid,
		UriUnrecognized,
		AgeGateFailure,
		Internal
	}

	public enum CBLevelType
	{
		/// <summary>
		/// Numbering starts at 1, so the later values run 2 to 5.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA,
		CHARACTER_LEVEL,
		OTHER_SEQUENTIAL,
		OTHER_NONSEQUENTIAL
	}
}
