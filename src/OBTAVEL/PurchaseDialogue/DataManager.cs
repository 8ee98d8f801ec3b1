/*
 * ScriptableObject that holds one purchase voice clip per language and picks the clip for the
 * current language. Phrases maps ten Languages.Language values to the serialized clip fields, with
 * ES taken from buy_full_sp. GetPhrase() tries the current language first and falls back to
 * English.
 */
using System.Collections.Generic;
using UnityEngine;

namespace OBTAVEL.PurchaseDialogue
{
    public class DataManager : ScriptableObject
    {
        public AudioClip buy_full_ar;
        public AudioClip buy_full_cn;
        public AudioClip buy_full_de;
        public AudioClip buy_full_en;
        public AudioClip buy_full_fr;
        public AudioClip buy_full_it;
        public AudioClip buy_full_pl;
        public AudioClip buy_full_pt;
        public AudioClip buy_full_ru;
        public AudioClip buy_full_sp;

        Dictionary<Languages.Language, AudioClip> _phrases;

        public Dictionary<Languages.Language, AudioClip> Phrases 
        {
            get{ 
                // Built once on first access and then cached, so clip fields reassigned later on
                // the same instance are not seen by the dictionary.
                return _phrases ?? (_phrases = new Dictionary<Languages.Language, AudioClip>() {
                    { Languages.Language.AR, buy_full_ar },
                    { Languages.Language.CN, buy_full_cn },
                    { Languages.Language.DE, buy_full_de },
                    { Languages.Language.EN, buy_full_en },
                    { Languages.Language.FR, buy_full_fr },
                    { Languages.Language.IT, buy_full_it },
                    { Languages.Language.PL, buy_full_pl },
                    { Languages.Language.PT, buy_full_pt },
                    { Languages.Language.RU, buy_full_ru },
                    { Languages.Language.ES, buy_full_sp }
                });
            } 
        }

        public AudioClip GetPhrase()
        {
            var phrase = GetPhrase(Languages.GetLanguage());
            // A null result covers both a language outside the ten keys and a key whose clip is
            // unassigned; if the English clip is also unassigned, null is returned.
            if (phrase == null)
            {
                phrase = GetPhrase(Languages.Language.EN);
            }
            return phrase;
        }

        /// <summary>
        /// Returns null instead of throwing when the language is not a key.
        /// </summary>
        public AudioClip GetPhrase(Languages.Language lang)
        {
            AudioClip phrase = null;

            if (Phrases.ContainsKey(lang))
            {
                phrase = Phrases[lang];
            }

            return phrase;
        }
    }
}
