using System;
using UnityEngine;
using OBTAVEL.IAP;

namespace OBTAVEL
{
	/// <summary>
	/// The project's settings: store products, ads, analytics and notification options. Loaded by OBTAVELSettings from
	/// the JSON file of that name under Resources.
	/// </summary>
	public class OBTAVELSettingsData : ScriptableObject
	{
		/// <summary>
		/// One ad unit of a network: a key such as "HIGHGAD_BANNER" and its value.
		/// </summary>
		[Serializable]
		public class ProviderSettings
		{
			public string param;
			public string value;
		}

		public ProductProperties[] products_SKU;

		public bool experimental_logic;
		public string analytics_id;
		public string market_url;

		public bool ads_manager_debug;
		public bool manager_google_debug;
		/// <summary>
		/// The shortest time in seconds from one interstitial to the next.
		/// </summary>
		public float interstitial_interval;
		public bool advanced_ads_children_tagged;
		public bool advanced_ads_for_families;
		public ProviderSettings[] android_provider_settings;
		public ProviderSettings[] ios_provider_settings;

		public int popul_notify_style;
		public string popul_notify_background_res;
	}
}
