/*
 * Labels the exit confirmation panel in the current language. Awake writes the text once and
 * rewrites it whenever Localization changes, choosing one word per Local value with English for
 * any value not listed, and always appends a question mark.
 */
using Assets._Scripts.All;
using Assets._Scripts.All.Abstract;
using UnityEngine;
using UnityEngine.UI;

namespace Assets._Scripts.Menu
{
    class ExitPanel : Panel
    {
        public Text Text;

        private void Awake()
        {
            TextInit(Localization.Local);
            Localization.OnLocalizationChange += TextInit;
        }

        private void TextInit(Local local)
        {
            var str = "Exit";
            switch (local)
            {
                case Local.ISP:
                    str = "Salida";
                    break;
                case Local.PORT:
                    str = "Saída";
                    break;
                case Local.RUS:
                    str = "Выйти";
                    break;
                case Local.FRA:
                    str = "Sortie";
                    break;
            }
            
            Text.text = str+"?";
        }
    }
}
