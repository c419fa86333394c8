// Stand-in for I2 Localization's LocalizationManager: the English text of each term, read from Resources/I2Languages.json in the output; English is the one language it has.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        const string Language = "English";

        static Dictionary<string, string> terms;

        public static string CurrentLanguage { get; set; } = Language;

        public static bool HasLanguage(string language)
        {
            return language == Language;
        }

        public static string GetTranslation(string Term)
        {
            if (terms == null)
            {
                string path = Path.Combine(AppContext.BaseDirectory, "Resources", "I2Languages.json");
                terms = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path));
            }
            string translation;
            return terms.TryGetValue(Term, out translation) ? translation : null;
        }
    }
}
