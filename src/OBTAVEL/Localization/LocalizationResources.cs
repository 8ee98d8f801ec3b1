using System;
using System.Collections.Generic;
using UnityEngine;

namespace OBTAVEL.Localization
{
    /// <summary>
    /// String tables from the tab-separated text Resources/Localization: a header row "key" and one
    /// column per language (by Languages.Language name), then one row per key. An empty cell is a
    /// key the language lacks.
    /// </summary>
    public class LocalizationResources : LocalizationStorage
    {
        public override Dictionary<string, string> Load(Languages.Language language)
        {
            TextAsset asset = Resources.Load<TextAsset>("Localization");
            if (asset == null)
                return null;

            string[] lines = asset.text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            int column = Array.IndexOf(lines[0].Split('\t'), language.ToString());
            if (column < 1)
                return null;

            Dictionary<string, string> table = new Dictionary<string, string>();
            for (int i = 1; i < lines.Length; i++)
            {
                string[] cells = lines[i].Split('\t');
                if (column < cells.Length && cells[column].Length > 0)
                    table[cells[0]] = cells[column];
            }
            return table;
        }
    }
}
