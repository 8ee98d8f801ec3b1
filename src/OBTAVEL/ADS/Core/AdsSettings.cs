/*
 * Builds and holds the ad mediation settings: a list of provider entries and, for each ad type,
 * the order in which to try them as indices into that list. A static constructor loads
 * per-platform data from Resources, and creates the asset from OBTAVELSettings when it is missing.
 * Load hands settings to a callback. On Android it first fetches remote rules, and may call back
 * first with the local data and later with the remote data. Remote JSON is parsed in either of two
 * shapes, and its gaps are filled from the local data before it replaces the static settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

using OBTAVEL.Basement;
using OBTAVEL.ADS.Core.Mediation;

namespace OBTAVEL.ADS.Core {
    #region data model related
    /// <summary>
    /// Remote JSON shape in which each ad type lists its own provider entries in order, instead of
    /// indices into one shared list; ParseAndOverwriteTo turns it into the index form of
    /// AdsSettingsData.
    /// </summary>
    [Serializable]
    public class AdsRemoteSettings {
        public MediationInfo[] Banner;
        public MediationInfo[] Interstitial;
        public MediationInfo[] Rewarded;
        public string Location;
        
        public AdsRemoteSettings() {

        }

        /// <summary>
        /// Collects each distinct entry of the three lists, plus the OBTAVEL low-target entry, into
        /// one provider array. It then rewrites each list as indices into that array, with the
        /// low-target index appended. Example: Banner [A, B], Interstitial [B] and Rewarded null,
        /// with the array coming out as [A, B, Low], give Banner [0, 1, 2], Interstitial [1, 2] and
        /// an empty Rewarded. Distinctness rests on MediationInfo's Equals and GetHashCode.
        /// </summary>
        internal void ParseAndOverwriteTo(AdsSettingsData data) {
            HashSet<MediationInfo> providers = new HashSet<MediationInfo>();
            AddUniqueProviders(this.Banner, ref providers);
            AddUniqueProviders(this.Interstitial, ref providers);
            AddUniqueProviders(this.Rewarded, ref providers);
            MediationInfo obtavelLow = MediationInfo.CreateOBTAVELTargetLow();
            providers.Add(obtavelLow);
            data.providers = new MediationInfo[providers.Count];
            // The set's enumeration decides the array order, so indices are looked up afterwards
            // instead of assumed.
            providers.CopyTo(data.providers);

            // Stays -1 only if no element equals the added entry; the scan runs from the end and
            // stops at the first match.
            int obtavel_index = -1;
            for (int i = data.providers.Length - 1; i >= 0; i--) {
                if (obtavelLow.Equals(data.providers[i])) {
                    obtavel_index = i;
                    break;
                }
            }
            data.Banner = GenerateOrder(this.Banner, data.providers, obtavel_index);
            data.Interstitial = GenerateOrder(this.Interstitial, data.providers, obtavel_index);
            data.Rewarded = GenerateOrder(this.Rewarded, data.providers, obtavel_index);
            // Location is copied as is; per-provider settings strings stay inside the
            // MediationInfo entries.
            data.Location = this.Location;
        }

        /// <summary>
        /// Returns, for each entry of order, the index of the first equal element of providers,
        /// with append_index added at the end when it is 0 or more. A null or empty order yields an
        /// empty array without the appended index, so a type with no remote entries stays empty.
        /// </summary>
        private static int[] GenerateOrder(MediationInfo[] order, MediationInfo[] providers, int append_index) {
            if (order == null || order.Length == 0) {
                return new int[0];
            }
            int order_len = order.Length;
            int[] orderKeys = new int[append_index < 0 ? order_len : order_len + 1];
            for (int i = 0; i < order_len; i++) {
                MediationInfo info = order[i];
                for (int k = 0; k < providers.Length; k++) {
                    if (info.Equals(providers[k])) {
                        orderKeys[i] = k;
                        break;
                    }
                }
            }
            if (append_index >= 0) {
                orderKeys[order_len] = append_index;
            }
            return orderKeys;
        }

        /// <summary>
        /// Adds each element of source to result and skips null or empty sources; result is passed
        /// by ref so that a null set can be replaced with a new one built from source.
        /// </summary>
        private static void AddUniqueProviders(MediationInfo[] source, ref HashSet<MediationInfo> result) {
            if (source == null || source.Length == 0) {
                return;
            }
            if (result == null) {
                result = new HashSet<MediationInfo>(source);
            } else {
                for (int i = 0; i < source.Length; i++) {
                    result.Add(source[i]);
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Static entry point: settings holds the data the rest of the code reads, is set by the static
    /// constructor and is replaced after a successful remote load.
    /// </summary>
    public class AdsSettings {
        public static AdsSettingsData settings { get; private set; }
        private const string resources_main_path = "AdsSettings";
        private const string time_stamp_remote_update_prefs = "adsremotelasttime";
        private const string remote_file_name = "AdsRemoteOrder";

        /// <summary>
        /// In the editor, both the Android and iOS data are prepared, so both assets get created if
        /// missing, and the one for the platform returned by Utils.GetTargetPlatform is kept. Any
        /// other target gets an empty instance with no providers. In a player, only the running
        /// platform's data is loaded.
        /// </summary>
        static AdsSettings() {
            RuntimePlatform platform = Utils.GetTargetPlatform();
            if (Application.isEditor) {
                AdsSettingsData data_android = PrepareDataForPlatform(RuntimePlatform.Android);
                AdsSettingsData data_ios = PrepareDataForPlatform(RuntimePlatform.IPhonePlayer);
                if (platform == RuntimePlatform.Android) {
                    settings = data_android;
                } else if (platform == RuntimePlatform.IPhonePlayer) {
                    settings = data_ios;
                } else {
                    settings = ScriptableObject.CreateInstance<AdsSettingsData>();
                    settings.providers = new MediationInfo[0];
                }
            } else {
                settings = PrepareDataForPlatform(platform);
            }
        }

        /// <summary>
        /// Loads the Resources asset named AdsSettings plus the platform name, for example
        /// AdsSettingsAndroid. When it is absent, creates Assets/Resources/AdsSettingsAndroid.asset
        /// and fills it from OBTAVELSettings. For a platform with no name the path is just
        /// AdsSettings.
        /// </summary>
        private static AdsSettingsData PrepareDataForPlatform(RuntimePlatform platform) {
            string dataName = GetPlatformName(platform);

            AdsSettingsData data = Resources.Load<AdsSettingsData>(resources_main_path + dataName);
            // Unity's overloaded bool conversion treats a destroyed object as missing as well as
            // null.
            if (!data) {
                data = Utils.CreateScriptableAsset<AdsSettingsData>("Assets/Resources/" + resources_main_path + dataName + ".asset");
                data.OverwriteFromOBTAVELSettings(platform);
            }
            return data;
        }

        /// <summary>
        /// Suffix for the asset name; platforms not listed give an empty string.
        /// </summary>
        internal static string GetPlatformName(RuntimePlatform platform) {
            if (platform == RuntimePlatform.IPhonePlayer) return "IOS";
            if (platform == RuntimePlatform.Android) return "Android";
            if (platform == RuntimePlatform.WindowsPlayer) return "Windows";
            if (platform == RuntimePlatform.OSXPlayer) return "OSX";
            return string.Empty;
        }

        /// <summary>
        /// Editor data with one Dummy provider used by all three ad types; the three order fields
        /// share one array instance, so changing one changes all.
        /// </summary>
        public static AdsSettingsData CreateForEditor() {
            AdsSettingsData data = ScriptableObject.CreateInstance<AdsSettingsData>();
            data.providers = new MediationInfo[] { new MediationInfo(AdNetwork.Dummy) };
            int[] list = new int[] { 0 };
            data.Rewarded = data.Interstitial = data.Banner = list;
            return data;
        }

        /// <summary>
        /// Searches only the assembly that defines AdsSettings.
        /// </summary>
        public static void FindCreateProviders(MediationInfo[] providers, Func<IAdProvider>[] result) {
            FindCreateProviders(typeof(AdsSettings).Assembly, providers, result);
        }

        // Each network's provider is the class marked [AdsProviderNet(network)]; its static Create makes it.
        public static void FindCreateProviders(System.Reflection.Assembly assembly, MediationInfo[] providers, Func<IAdProvider>[] result) {
            foreach (Type type in assembly.GetTypes()) {
                var attribute = (AdsProviderNetAttribute)Attribute.GetCustomAttribute(type, typeof(AdsProviderNetAttribute));
                // Only static methods, public or not, with no parameters and the name given by
                // AdsProviderNetAttribute.method count, and only if their return type can be
                // assigned to IAdProvider.
                var create = attribute == null ? null : type.GetMethod(AdsProviderNetAttribute.method, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (create == null || !typeof(IAdProvider).IsAssignableFrom(create.ReturnType)) {
                    continue;
                }
                // result must be at least as long as providers. A slot is filled only while it is
                // still null, so slots set by the caller are kept. When several types claim the
                // same network, the first one met in GetTypes order wins.
                for (int i = 0; i < providers.Length; i++) {
                    if (result[i] == null && providers[i].network == attribute.network) {
                        // The factory calls the static method on every invocation, so each call
                        // can yield a new provider; create is declared inside the loop body, so
                        // each lambda keeps its own method.
                        result[i] = () => (IAdProvider)create.Invoke(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// In the editor, complete gets the Dummy data at once. On Android it goes through the
        /// remote loader, which may call complete first with the local settings and later with the
        /// remote ones. On other platforms complete gets the local settings at once.
        /// </summary>
        public static void Load(Action<AdsSettingsData> complete) {
            if (Application.isEditor) {
                AdsManager.Log("AdsRemoteSettings loaded for Editor");
                complete(CreateForEditor());
                return;
            }
            RuntimePlatform platform = Application.platform;
            if (platform == RuntimePlatform.Android) {
                AdsSettingsData result = ScriptableObject.CreateInstance<AdsSettingsData>();
                CoroutineHandler.Start(LoadRemoteAction(complete, result), false);
            } else {
                complete(settings);
            }
        }

        public static string GetRemoteUrl(string location, RuntimePlatform platform) {
            // Platform code: 0 for Android, 1 for iOS, 9 for anything else.
            string p = platform == RuntimePlatform.Android ? "0" : (platform == RuntimePlatform.IPhonePlayer ? "1" : "9");
            string alias = ConstSettings.GetApplicationAlias();
            // The hash is the MD5 of the alias, the platform code and a fixed string joined
            // together; the alias is URL-escaped only in the bundle parameter.
            string url_data = "https://mediation.example/Scr/getmediationrules.php?platform=" + p + "&bundle=" + WWW.EscapeURL(alias) + "&hash=" + Utils.Md5Sum(alias + p + "MEDIATION_HASH_SALT");
            // The country parameter is added only for a non-empty location; LoadRemoteAction
            // passes null, so it never sends one.
            if (!string.IsNullOrEmpty(location)) {
                url_data += "&country=" + location;
            }
            return url_data;
        }

        /// <summary>
        /// Retries until a response parses. It waits while there is no network, sends a GET, and on
        /// any failure waits 20 seconds and tries again. After the first failure, complete receives
        /// the local settings once so callers are not held up; on success, complete is called again
        /// with the merged remote data.
        /// </summary>
        static IEnumerator LoadRemoteAction(Action<AdsSettingsData> complete, AdsSettingsData result) {
            string urlGetContent = GetRemoteUrl(null, Application.platform);
            bool activeLocal = false;
            string jsonData = null;
            AdsManager.Log("LoadRemote:" + urlGetContent);
            do {
                // Polls once per frame while the device reports no network.
                while (Application.internetReachability == NetworkReachability.NotReachable) {
                    yield return null;
                }
                using (UnityWebRequest loader = UnityWebRequest.Get(urlGetContent)) {
                    yield return loader.SendWebRequest();
                    while (!loader.isDone) {
                        yield return null;
                    }
                    if (loader.isHttpError || loader.isNetworkError) {
                        AdsManager.LogError("AdsRemoteSettings load failed with error: " + loader.error + " |Core:" + loader.responseCode);
                    } else {
                        // Trimmed so that a whitespace-only reply counts as empty.
                        jsonData = loader.downloadHandler.text.Trim();
                    }
                }
                if (string.IsNullOrEmpty(jsonData)) {
                    AdsManager.LogError("AdsRemoteSettings downloaded empty data");
                } else if (result.Overwrite(jsonData)) {
                    break;
                }
                // activeLocal makes the fallback call with the local settings happen once, however
                // many retries follow.
                if (!activeLocal) {
                    activeLocal = true;
                    complete(settings);
                }
                yield return new WaitForSeconds(20);
            } while (true);

            // Cache writing is deferred to the next frame through NextFrameCall.
            NextFrameCall.Add(() => {
                SaveRemoteToCache(jsonData);
            });
            // Records the time of this successful update under the prefs key.
            Utils.SetCurrentTimeToPref(time_stamp_remote_update_prefs);
            if (!string.IsNullOrEmpty(result.Location)) {
                AnalyticsManager.Log("OBTAVEL_AdEvent", "locality", result.Location);
            }
            // Fills what the remote data lacks from the local settings before result replaces
            // them.
            result.Overwrite(settings);
            settings = result;
            AdsManager.Log("AdsRemoteSettings loaded new version");
            complete(result);
        }

        public static void SaveRemoteToCache(string json_data) {
        }
    }
    /// <summary>
    /// Banner, Interstitial and Rewarded hold indices into providers in the order the providers
    /// should be tried. The three consent flags are stored as bytes: 1 is true, 0 is false, and 2
    /// marks, during a merge, a value the incoming data did not set.
    /// </summary>
    [Serializable]
    public class AdsSettingsData : ScriptableObject {
        public int[] Banner;
        public int[] Interstitial;
        public int[] Rewarded;
        public MediationInfo[] providers;
        public string Location;
        public string admob_app_id;
        public string applovin_app_id;

        [SerializeField]
        private byte children_tagged = 1;
        [SerializeField]
        private byte for_families = 0;
        [SerializeField]
        private byte ask_consent = 0;

        /// <summary>
        /// Any stored value other than 1, including the marker 2, reads as false.
        /// </summary>
        public bool childrenTagged { get { return children_tagged == 1; } set { children_tagged = (byte)(value ? 1 : 0); } }
        public bool forFamilies { get { return for_families == 1; } set { for_families = (byte)(value ? 1 : 0); } }
        public bool askConsent { get { return ask_consent == 1; } set { ask_consent = (byte)(value ? 1 : 0); } }

        /// <summary>
        /// Parses remote JSON into this object and returns whether provider data came out of it. It
        /// first reads the direct form, with providers and index arrays. If that leaves providers
        /// null, it tries the AdsRemoteSettings form. Exceptions from either parse are swallowed
        /// and show only through the return value.
        /// </summary>
        internal bool Overwrite(string jsonData) {
            if (string.IsNullOrEmpty(jsonData)) {
                return false;
            }
            // Flags are set to the marker 2 first, so any flag still at 2 afterwards was absent
            // from the JSON and gets its old value back.
            byte u_children_tagged = children_tagged; children_tagged = 2;
            byte u_for_families = for_families; for_families = 2;
            byte u_ask_consent = ask_consent; ask_consent = 2;
            bool haveData = false;
            // When the text mentions providers after its first character, the old list is dropped,
            // so a non-null list afterwards means the JSON supplied it; otherwise an existing list
            // is kept and counts as data.
            if (providers != null && jsonData.IndexOf("providers") > 0) {
                providers = null;
            }
            try {
                JsonUtility.FromJsonOverwrite(jsonData, this);
                if (providers != null) {
                    haveData = true;
                }
            } catch {

            }
            if (!haveData) {
                try {
                    AdsRemoteSettings newSettings = JsonUtility.FromJson<AdsRemoteSettings>(jsonData);
                    newSettings.ParseAndOverwriteTo(this);
                    haveData = true;
                } catch (Exception) {
                }
            }
            if (children_tagged == 2) {
                children_tagged = u_children_tagged;
            }
            if (for_families == 2) {
                for_families = u_for_families;
            }
            if (ask_consent == 2) {
                ask_consent = u_ask_consent;
            }
            return haveData;
        }

        /// <summary>
        /// Fills gaps in this remote data from the local data. With no providers of its own, it
        /// takes the local list whole and leaves the order arrays as they are. Otherwise, entries
        /// with an empty settings string look it up in equal local entries, and the OBTAVEL
        /// low-target entry is appended when missing. Each ad type the local data leaves empty is
        /// emptied here too. App ids are filled when empty, and flags only while they hold the
        /// marker 2.
        /// </summary>
        internal void Overwrite(AdsSettingsData data) {
            if (providers == null || providers.Length == 0) {
                providers = data.providers;
            } else if (data.providers != null && data.providers.Length > 0) {
                MediationInfo obtavelLow = MediationInfo.CreateOBTAVELTargetLow();
                bool containsOBTAVEL = false;
                for (int i = 0; i < providers.Length; i++) {
                    MediationInfo pr = providers[i];
                    if (string.IsNullOrEmpty(pr.settings)) {
                        // With several equal local entries, the last one's settings are used.
                        for (int k = 0; k < data.providers.Length; k++) {
                            if (pr.Equals(data.providers[k])) {
                                pr.settings = data.providers[k].settings;
                            }
                        }
                    }
                    if (!containsOBTAVEL && pr.Equals(obtavelLow)) {
                        containsOBTAVEL = true;
                    }
                }
                if (!containsOBTAVEL) {
                    this.providers = Utils.CopyAndAddToEnd(this.providers, obtavelLow);
                }
                // A type with no local order is switched off here as well. Otherwise, when Low was
                // just appended, its index providers.Length - 1 goes at the end. Example:
                // providers [A, B] become [A, B, Low] and Banner [1, 0] becomes [1, 0, 2].
                if (data.Banner == null || data.Banner.Length == 0) {
                    Banner = new int[0];
                } else if (!containsOBTAVEL) {
                    Banner = Utils.CopyAndAddToEnd<int>(Banner, providers.Length - 1);
                }
                if (data.Interstitial == null || data.Interstitial.Length == 0) {
                    Interstitial = new int[0];
                } else if (!containsOBTAVEL) {
                    Interstitial = Utils.CopyAndAddToEnd<int>(Interstitial, providers.Length - 1);
                }
                if (data.Rewarded == null || data.Rewarded.Length == 0) {
                    Rewarded = new int[0];
                } else if (!containsOBTAVEL) {
                    Rewarded = Utils.CopyAndAddToEnd<int>(Rewarded, providers.Length - 1);
                }
            }
            if (string.IsNullOrEmpty(admob_app_id)) {
                admob_app_id = data.admob_app_id;
            }
            if (string.IsNullOrEmpty(applovin_app_id)) {
                applovin_app_id = data.applovin_app_id;
            }
            if (children_tagged == 2) {
                children_tagged = data.children_tagged;
            }
            if (for_families == 2) {
                for_families = data.for_families;
            }
            if (ask_consent == 2) {
                ask_consent = data.ask_consent;
            }
        }

        /// <summary>
        /// Builds providers and orders from the per-platform key/value list in OBTAVELSettings. It
        /// returns false, with providers unchanged, for a platform other than Android or iOS or for
        /// an empty list. The children and families flags are copied first, even when false is
        /// returned; askConsent is not touched.
        /// </summary>
        internal bool OverwriteFromOBTAVELSettings(RuntimePlatform platform) {
            childrenTagged = OBTAVELSettings.settings.advanced_ads_children_tagged;
            forFamilies = OBTAVELSettings.settings.advanced_ads_for_families;
            OBTAVELSettingsData.ProviderSettings[] s;
            if (platform == RuntimePlatform.Android) {
                s = OBTAVELSettings.settings.android_provider_settings;
            } else if (platform == RuntimePlatform.IPhonePlayer) {
                s = OBTAVELSettings.settings.ios_provider_settings;
            } else {
                return false;
            }

            if (s == null || s.Length == 0) {
                return false;
            }

            // Fixed entries for four slots: High, Mid, Low and rewarded. param holds each slot's
            // ad unit ids at the same positions, and provider_count counts the slots in use.
            MediationInfo[] keySettings = new MediationInfo[4] { 
                new MediationInfo(AdNetwork.Admob, "High"), 
                new MediationInfo(AdNetwork.Admob, "Mid"), 
                new MediationInfo(AdNetwork.Admob, "Low"), 
                new MediationInfo(AdNetwork.AdmobRewarded, "") };

            Mediation.Common.GoogleBaseProvider.GoogleAdsParams[] param = new Mediation.Common.GoogleBaseProvider.GoogleAdsParams[4];
            int provider_count = 0;
            // Keys are tested in this order, so a key with both HIGHGAD and REWARDED goes to the
            // High slot, and a key matching none of the three goes to Low. Example: HIGHGAD_BANNER
            // fills High's banner unit, X_INTERSTITIAL fills Low's interstitial unit, and REWARDED
            // fills the rewarded slot's reward unit.
            for (int i = 0; i < s.Length; i++) {
                string key = s[i].param;
                Mediation.Common.GoogleBaseProvider.GoogleAdsParams ga;
                if (key.Contains("HIGHGAD")) {
                    if (param[0] == null) {
                        param[0] = new Mediation.Common.GoogleBaseProvider.GoogleAdsParams();
                        provider_count++;
                    }
                    ga = param[0];
                } else if (key.Contains("MIDGAD")) {
                    if (param[1] == null) {
                        param[1] = new Mediation.Common.GoogleBaseProvider.GoogleAdsParams();
                        provider_count++;
                    }
                    ga = param[1];
                } else if (key.Contains("REWARDED")) {
                    if (param[3] == null) {
                        param[3] = new Mediation.Common.GoogleBaseProvider.GoogleAdsParams();
                        provider_count++;
                    }
                    // Rewarded keys set only the reward unit and skip the banner and interstitial
                    // checks below.
                    param[3].reward_AdUnit = s[i].value;
                    continue;
                } else {
                    if (param[2] == null) {
                        param[2] = new Mediation.Common.GoogleBaseProvider.GoogleAdsParams();
                        provider_count++;
                    }
                    ga = param[2];
                }
                // A key in slots 0 to 2 that names neither INTERSTITIAL nor BANNER still creates
                // its slot but sets no unit.
                if (key.Contains("INTERSTITIAL")) {
                    ga.inter_AdUnit = s[i].value;
                } else if (key.Contains("BANNER")) {
                    ga.banner_AdUnit = s[i].value;
                }
            }
            // Used slots are packed in High, Mid, Low, rewarded order, and each ad type's order
            // lists the packed indices whose unit is set. Continuing the example: providers [High,
            // Low, rewarded] with Banner [0], Interstitial [1] and Rewarded [2].
            this.providers = new MediationInfo[provider_count];
            List<int> banner = new List<int>(4);
            List<int> inter = new List<int>(4);
            List<int> reward = new List<int>();
            for (int i = 0, ki = 0; i < 4; i++) {
                Mediation.Common.GoogleBaseProvider.GoogleAdsParams ga = param[i];
                if (ga != null) {
                    this.providers[ki] = keySettings[i];
                    // The slot's unit ids are stored as a JSON string in the entry's settings.
                    providers[ki].settings = JsonUtility.ToJson(ga);
                    if (!string.IsNullOrEmpty(ga.banner_AdUnit)) banner.Add(ki);
                    if (!string.IsNullOrEmpty(ga.inter_AdUnit)) inter.Add(ki);
                    if (!string.IsNullOrEmpty(ga.reward_AdUnit)) reward.Add(ki);
                    ki++;
                }
            }
            this.Banner = banner.ToArray();
            this.Interstitial = inter.ToArray();
            this.Rewarded = reward.ToArray();
            return true;
        }
    }
}
