using System.Collections.Generic;
using System.IO;

namespace FendeNor.Amy.Core.Helpers
{
    /// <summary>
    /// The game's texts, read once from the strings file shipped with the scripts (Strings.txt, one
    /// key=value a line).
    /// </summary>
    public class TranslationHelper
    {
        public static readonly TranslationHelper Instance = new TranslationHelper();
        private readonly Dictionary<string, string> _texts = new Dictionary<string, string>();

        private TranslationHelper()
        {
            using (var reader = new StreamReader(typeof(TranslationHelper).Assembly.GetManifestResourceStream("Strings.txt")))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var at = line.IndexOf('=');
                    if (at > 0)
                    {
                        _texts[line.Substring(0, at)] = line.Substring(at + 1);
                    }
                }
            }
        }

        /// <summary>
        /// A key that the file does not hold comes back as the key itself.
        /// </summary>
        public string GetTextValue(string key)
        {
            string text;
            return _texts.TryGetValue(key, out text) ? text : key;
        }
    }
}
