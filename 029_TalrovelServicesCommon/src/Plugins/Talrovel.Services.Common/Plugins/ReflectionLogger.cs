using System.Collections.Generic;

namespace Talrovel.Services.Plugins
{
    /// <summary>
    /// Sammelt, was beim Laden der Plugins über einzelne Typen oder Assemblies berichtet wurde.
    /// </summary>
    public class ReflectionLogger
    {
        private readonly Dictionary<string, List<string>> _entries = new Dictionary<string, List<string>>();

        /// <summary>
        /// Die Meldungen zu einem Typ- oder Assemblynamen (leer, wenn es keine gibt).
        /// </summary>
        public List<string> this[string name]
        {
            get
            {
                List<string> entries;
                return _entries.TryGetValue(name, out entries) ? entries : new List<string>();
            }
        }

        public void Add(string name, string message)
        {
            List<string> entries;
            if (!_entries.TryGetValue(name, out entries))
            {
                entries = new List<string>();
                _entries.Add(name, entries);
            }
            entries.Add(message);
        }
    }
}
