using System;
using System.ComponentModel;

namespace ZalroZo.Engine.Services.Configuration
{
    /// <summary>
    /// Die Beschreibung einer Einstellung, gelesen aus einem XAML-Wörterbuch (ResourceDictionary) mit Texten.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class)]
    public sealed class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private readonly string _dictionaryUri;
        private readonly string _key;

        /// <param name="dictionaryUri">Die Pack-URI des Wörterbuchs.</param>
        /// <param name="key">Der Schlüssel des Textes.</param>
        public LocalizedDescriptionAttribute(string dictionaryUri, string key)
        {
            _dictionaryUri = dictionaryUri;
            _key = key;
        }

        public override string Description
        {
            get { return LocalizedText.Get(_dictionaryUri, _key); }
        }
    }
}
