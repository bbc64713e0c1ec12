// Replacement of the maker's Gektor.Common library: translation of user-facing names.
using System.Collections.Generic;

namespace Gektor.Common.Localization
{
    public class Translator
    {
        private readonly Dictionary<string, string> _dictionary;

        /// <summary>
        /// Without a dictionary every text comes back as it is.
        /// </summary>
        public Translator(Dictionary<string, string> dictionary)
        {
            _dictionary = dictionary;
        }

        public string Translate(string key)
        {
            return _dictionary != null && _dictionary.TryGetValue(key, out var text) ? text : key;
        }
    }
}
