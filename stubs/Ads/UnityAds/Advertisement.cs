// Stands in for the Unity Ads SDK (UnityEngine.Advertisements): it starts at once and every placement is ready once started; a shown ad finishes (the result callback gets Finished), and a banner loads at once. Metadata, such as the consent, is kept by category.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public class MetaData
	{
		public string category { get; private set; }
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public MetaData(string category) { this.category = category; }
		public void Set(string key, object value) { values[key] = value; }
		public object Get(string key) { object value; return values.TryGetValue(key, out value) ? value : null; }
	}

	public class BannerLoadOptions
	{
		public delegate void LoadCallback();
		public delegate void ErrorCallback(string message);

		public LoadCallback loadCallback { get; set; }
		public ErrorCallback errorCallback { get; set; }
	}

	public static class Advertisement
	{
		static readonly Dictionary<string, MetaData> metadata = new Dictionary<string, MetaData>();

		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId, bool testMode) { isInitialized = true; }

		public static bool IsReady(string placementId) { return isInitialized && !string.IsNullOrEmpty(placementId); }

		public static void Show(string placementId, ShowOptions showOptions)
		{
			var result = IsReady(placementId) ? ShowResult.Finished : ShowResult.Failed;
			if (showOptions != null && showOptions.resultCallback != null) showOptions.resultCallback(result);
		}

		public static void SetMetaData(MetaData metaData) { metadata[metaData.category] = metaData; }

		/// The metadata last set for the category; null when none.
		public static MetaData GetMetaData(string category) { MetaData value; return metadata.TryGetValue(category, out value) ? value : null; }

		public static class Banner
		{
			public static bool isLoaded { get; private set; }

			public static void Load(string placementId, BannerLoadOptions options)
			{
				isLoaded = IsReady(placementId);
				if (isLoaded && options.loadCallback != null) options.loadCallback();
				if (!isLoaded && options.errorCallback != null) options.errorCallback("Not ready: " + placementId);
			}

			// Nothing is drawn here: showing leaves no trace, hiding with destroy unloads the banner.
			public static void Show(string placementId) { }
			public static void Hide(bool destroy = false) { if (destroy) isLoaded = false; }
		}
	}
}
