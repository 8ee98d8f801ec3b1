using UnityEngine;
using OBTAVEL.Basement;

namespace OBTAVEL
{
	/// <summary>
	/// The project's settings, read once from Resources, and the service panel's switch that unlocks the game's progress.
	/// </summary>
	public static class OBTAVELSettings
	{
		private static OBTAVELSettingsData data;

		public static OBTAVELSettingsData settings
		{
			get
			{
				if (data == null)
				{
					data = Resources.Load<OBTAVELSettingsData>(SettingsResources.project_settings);
					if (data == null)
					{
						Debug.LogError("OBTAVELSettings: Resources/" + SettingsResources.project_settings + " not found");
						data = ScriptableObject.CreateInstance<OBTAVELSettingsData>();
					}
				}
				return data;
			}
		}

		public static bool isUnlockedProgress { get; set; }
	}
}
