/*
 * Deprecated component that fills the Text on the same object with the localized string whose key
 * is the name of the chosen alias value, updating it on enable and whenever a language finishes
 * loading.
 */
using OBTAVEL;
using UnityEngine;
using UnityEngine.UI;

namespace OBTAVEL.Localization
{
    [RequireComponent(typeof(Text))]
    [AddComponentMenu("UI/OBTAVEL/Localized Text Enum Key")]
    [System.Obsolete("Deprecated. Use Localized Text")]
    public class LanguageText : MonoBehaviour
    {
        public enum AliasNames
        {
            play_btn
        }

        public AliasNames alias;

        void OnEnable()
        {
            // Refreshing first picks up any language loaded while the component was disabled;
            // OnDisable removes the handler again.
            Refresh();
            LocalizationManager.OnLanguageLoaded += Refresh;
        }

        void OnDisable()
        {
            LocalizationManager.OnLanguageLoaded -= Refresh;
        }

        /// <summary>
        /// The language argument is not used: the key is alias.ToString(), e.g. play_btn looks up
        /// "play_btn".
        /// </summary>
        public void Refresh(Languages.Language any_lang = Languages.Language.Default)
        {
            GetComponent<Text>().text = LocalizationManager.GetString(alias.ToString());
        }
    }
}
