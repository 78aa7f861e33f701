using System;
using System.Collections.Generic;
using System.Windows;

namespace ZalroZo.Engine.Services.Configuration
{
    /// <summary>
    /// Liest Texte aus XAML-Wörterbüchern; jedes Wörterbuch wird einmal geladen.
    /// </summary>
    internal static class LocalizedText
    {
        private static readonly Dictionary<string, ResourceDictionary> _dictionaries = new Dictionary<string, ResourceDictionary>();

        /// <summary>
        /// Der Text zum Schlüssel, oder der Schlüssel selbst, wenn das Wörterbuch ihn nicht hat.
        /// </summary>
        public static string Get(string dictionaryUri, string key)
        {
            ResourceDictionary dictionary;
            if (!_dictionaries.TryGetValue(dictionaryUri, out dictionary))
            {
                dictionary = new ResourceDictionary { Source = new Uri(dictionaryUri, UriKind.Absolute) };
                _dictionaries.Add(dictionaryUri, dictionary);
            }
            return dictionary[key] as string ?? key;
        }
    }
}
