using System;
using OBTAVEL;
using OBTAVEL.Localization;

namespace Assets._Scripts.All
{
    /// <summary>
    /// The volleyball screens' language: the one LocalizationManager loaded, as a Local value, with
    /// OnLocalizationChange raised each time it loads one. Languages that Local lacks read as ENG.
    /// </summary>
    public static class Localization
    {
        static Action<Local> onChange;
        static bool listening;

        public static Local Local
        {
            get { return ToLocal(LocalizationManager.CurrentLanguage); }
        }

        public static event Action<Local> OnLocalizationChange
        {
            add
            {
                if (!listening)
                {
                    listening = true;
                    LocalizationManager.OnLanguageLoaded += LanguageLoaded;
                }
                onChange += value;
            }
            remove
            {
                onChange -= value;
            }
        }

        static void LanguageLoaded(Languages.Language language)
        {
            if (onChange != null)
                onChange(ToLocal(language));
        }

        static Local ToLocal(Languages.Language language)
        {
            switch (language)
            {
                case Languages.Language.ES: return Local.ISP;
                case Languages.Language.IT: return Local.ITAL;
                case Languages.Language.DE: return Local.GER;
                case Languages.Language.PL: return Local.POL;
                case Languages.Language.PT: return Local.PORT;
                case Languages.Language.RU: return Local.RUS;
                case Languages.Language.FR: return Local.FRA;
                case Languages.Language.CN: return Local.CHI;
                default: return Local.ENG;
            }
        }
    }
}
