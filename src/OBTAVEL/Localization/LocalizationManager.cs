using System;
using System.Collections.Generic;
using UnityEngine;

namespace OBTAVEL.Localization
{
    /// <summary>
    /// Loads the string table of the device language, or English's when the storage has none for it,
    /// announces it through OnLanguageLoaded and answers GetString from it.
    /// </summary>
    public static class LocalizationManager
    {
        public static event Action<Languages.Language> OnLanguageLoaded;

        static Dictionary<string, string> table;
        static Dictionary<string, string> english;

        public static Languages.Language CurrentLanguage { get; private set; }

        public static void Initialize(LocalizationStorage storage)
        {
            Languages.Language device = Languages.GetLanguage();
            english = storage.Load(Languages.Language.EN);
            table = storage.Load(device);
            CurrentLanguage = table != null ? device : Languages.Language.EN;
            if (table == null)
                table = english;
            Debug.Log("Localization: " + CurrentLanguage + " strings loaded (device language " + Application.systemLanguage + ")");
            if (OnLanguageLoaded != null)
                OnLanguageLoaded(CurrentLanguage);
        }

        /// <summary>
        /// A key the language lacks answers in English; one that English lacks too answers as itself.
        /// </summary>
        public static string GetString(string key)
        {
            string value;
            if (table != null && table.TryGetValue(key, out value))
                return value;
            if (english != null && english.TryGetValue(key, out value))
                return value;
            return key;
        }
    }
}
