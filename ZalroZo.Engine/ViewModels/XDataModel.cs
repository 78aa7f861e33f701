using System.Collections.Generic;

namespace ZalroZo.Engine.ViewModels
{
    /// <summary>
    /// Die erweiterten Daten (XData), die ein Dialog für die Objekte sammelt, die er in die Zeichnung einfügt:
    /// je Schlüssel ein Text, nach Schlüsseln geordnet.
    /// </summary>
    public class XDataModel
    {
        private readonly SortedDictionary<int, string> _entries = new SortedDictionary<int, string>();

        public IEnumerable<KeyValuePair<int, string>> Entries
        {
            get { return _entries; }
        }

        /// <summary>
        /// Setzt den Eintrag unter dem Schlüssel (legt ihn an oder ersetzt seinen Wert).
        /// </summary>
        public void AddOrUpdateEntry(DBKeyValue key, StringValue value)
        {
            _entries[key.Value] = value.Value;
        }
    }
}
