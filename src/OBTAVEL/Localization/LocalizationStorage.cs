using System.Collections.Generic;

namespace OBTAVEL.Localization
{
    /// <summary>
    /// Where the string tables come from: Load gives one language's table, or null when it has none.
    /// </summary>
    public abstract class LocalizationStorage
    {
        public abstract Dictionary<string, string> Load(Languages.Language language);
    }
}
