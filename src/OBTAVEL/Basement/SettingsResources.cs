namespace OBTAVEL.Basement
{
	/// <summary>
	/// Names of the framework's settings files under Resources.
	/// </summary>
	public static class SettingsResources
	{
		public const string project_settings = "OBTAVELSettings";
	}
}
