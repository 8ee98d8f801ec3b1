using UnityEngine;

namespace OBTAVEL
{
    /// <summary>
    /// The languages of the game's texts and voiced phrases, and the device's one among them
    /// (Default when the device language is none of them).
    /// </summary>
    public static class Languages
    {
        public enum Language
        {
            Default,
            AR,
            CN,
            DE,
            EN,
            FR,
            IT,
            PL,
            PT,
            RU,
            ES,
            El
        }

        public static Language GetLanguage()
        {
            switch (Application.systemLanguage)
            {
                case SystemLanguage.Arabic: return Language.AR;
                case SystemLanguage.Chinese:
                case SystemLanguage.ChineseSimplified:
                case SystemLanguage.ChineseTraditional: return Language.CN;
                case SystemLanguage.German: return Language.DE;
                case SystemLanguage.English: return Language.EN;
                case SystemLanguage.French: return Language.FR;
                case SystemLanguage.Italian: return Language.IT;
                case SystemLanguage.Polish: return Language.PL;
                case SystemLanguage.Portuguese: return Language.PT;
                case SystemLanguage.Russian: return Language.RU;
                case SystemLanguage.Spanish: return Language.ES;
                default: return Language.Default;
            }
        }
    }
}
