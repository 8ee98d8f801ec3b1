/*
 * Keeps the chosen language as a two-letter code in the static _lang and converts between that
 * code and Languages.Language. f_Init has to run before the code is read. On the first launch it
 * derives the code from the device language and saves it in PlayerPrefs under "Lang"; on later
 * launches it reads it back, so the first choice persists.
 */
using Assets._Scripts.Game.Managers;
using UnityEngine;

public class C_SoundController : MonoBehaviour
{
    public static string _lang;


    public static void f_Init()
    {
        // "FirstStart" marks that a code has been saved; once it is set, the device language is
        // not consulted again.
        if (!PlayerPrefs.HasKey("FirstStart"))
        {
            _lang = f_LangSufix();
            PlayerPrefs.SetInt("FirstStart", 1);
            PlayerPrefs.SetString("Lang", _lang);
        }
        else
        {
            _lang = PlayerPrefs.GetString("Lang");
        }
    }

    public static void f_PlaySound(string name)
    {
        
    }

    public static void f_PlaySoundLang(string name)
    {
        
    }

    /// <summary>
    /// Languages not listed fall back to "en". Spanish is "sp", and both converters below use the
    /// same codes, so a value round-trips.
    /// </summary>
    private static string f_LangSufix()
    {
        SystemLanguage lang = Application.systemLanguage;
        switch (lang)
        {
            case SystemLanguage.French: return "fr";
            case SystemLanguage.German: return "de";
            case SystemLanguage.Portuguese: return "pt";
            case SystemLanguage.English: return "en";
            case SystemLanguage.Spanish: return "sp";
            case SystemLanguage.Russian: return "ru";
            default: return "en";
        }
    }

    public static string f_ConvertEnumToString(Languages.Language lang)
    {
        switch (lang)
        {
            case Languages.Language.French: return "fr";
            case Languages.Language.German: return "de";
            case Languages.Language.Portuguese: return "pt";
            case Languages.Language.English: return "en";
            case Languages.Language.Spanish: return "sp";
            case Languages.Language.Russian: return "ru";
            default: return "en";
        }
    }

    /// <summary>
    /// Reads _lang instead of taking a parameter. An unknown code, or null before f_Init, falls
    /// through to English.
    /// </summary>
    public static Languages.Language f_ConvertStringToEnum()
    {
        switch (C_SoundController._lang)
        {
            case "en": return Languages.Language.English;
            case "ru": return Languages.Language.Russian;
            case "sp": return Languages.Language.Spanish;
            case "de": return Languages.Language.German;
            case "pt": return Languages.Language.Portuguese;
            case "fr": return Languages.Language.French;
        }
        return Assets._Scripts.Game.Managers.Languages.Language.English;
    }
}
