using UnityEngine;

namespace OBTAVEL
{
	/// <summary>
	/// The application's fixed identity: its alias (the bundle id) and its page in the store.
	/// </summary>
	public static class ConstSettings
	{
		public static string GetApplicationAlias()
		{
			return Application.identifier;
		}

		public static string GetApplicationMarketURL()
		{
			return OBTAVELSettings.settings.market_url;
		}
	}
}
