using System.Collections.Generic;

namespace ZalroZo.Services
{
    /// <summary>
    /// Das Deckblatt eines Projekts: die Phrasen (Schlüssel und Text), die auf dem Deckblatt erscheinen.
    /// </summary>
    public class ProjectDeckblatt
    {
        private readonly Dictionary<string, string> _phrases = new Dictionary<string, string>();

        public IDictionary<string, string> Phrases
        {
            get { return _phrases; }
        }
    }
}
