using System.Collections.Generic;

namespace Talrovel.Util.Localization
{
    /// <summary>
    /// Hält die Phrasen (Schlüssel und übersetzter Text), mit denen Texte lokalisiert werden.
    /// </summary>
    public class LocalizationManager
    {
        private static readonly LocalizationManager _instance = new LocalizationManager();
        private readonly Dictionary<string, string> _phrases = new Dictionary<string, string>();

        private LocalizationManager()
        {
        }

        public static LocalizationManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Die Phrase zum Schlüssel, oder der Schlüssel selbst, wenn es keine gibt.
        /// </summary>
        public string this[string key]
        {
            get
            {
                string phrase;
                return _phrases.TryGetValue(key, out phrase) ? phrase : key;
            }
        }

        /// <summary>
        /// Übernimmt die Phrasen; vorhandene Schlüssel werden überschrieben.
        /// </summary>
        public void SetPhrases(IDictionary<string, string> phrases)
        {
            foreach (KeyValuePair<string, string> phrase in phrases)
            {
                _phrases[phrase.Key] = phrase.Value;
            }
        }
    }
}
