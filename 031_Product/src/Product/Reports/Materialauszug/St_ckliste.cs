/*
 * Holds a parts list: positions in an observable collection, project name, short and long currency
 * names, and creation time. The constructor sets everything except Projektbezeichnung, so Add
 * works on a new instance at once.
 */
using System;
using System.Collections.ObjectModel;

namespace Talrovel.Product.Reports.Materialauszug
{
    [Serializable]
    public class Stückliste
    {
        private const string DefaultWährung = "EUR";

        public ObservableCollection<StücklistenPosition> Positionen { get; set; }

        public string Projektbezeichnung { get; set; }
        public string WaehrungKurz { get; set; }
        public string WaehrungLang { get; set; }
        public DateTime Erstellungsdatum { get; set; }

        public void Add(StücklistenPosition neuePosition)
        {
            Positionen.Add(neuePosition);
        }

        public Stückliste()
        {
            Positionen = new ObservableCollection<StücklistenPosition>();
            Erstellungsdatum = DateTime.Now;
            // Both currency names default to "EUR"; the GAEB export writes them as Cur and CurLbl.
            WaehrungKurz = WaehrungLang = DefaultWährung;
        }
    }
}
