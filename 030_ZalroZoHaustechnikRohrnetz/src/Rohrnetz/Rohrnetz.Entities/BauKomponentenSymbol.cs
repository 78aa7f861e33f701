using System.Collections.Generic;
using Talrovel.Interface.DPNI;

namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
    /// <summary>
    /// Das Symbol eines Bauteils in der Bauteilbibliothek: seine Id, die Id seines Symbols und, für die Übergabe an die
    /// Rohrnetzberechnung, die DPNI-Anschlüsse an seinen Anschlusspunkten.
    /// </summary>
    public class BauKomponentenSymbol
    {
        public string ID { get; set; }

        public string Symbol { get; set; }

        public List<Connection> Anschluesse { get; set; } = new List<Connection>();
    }

    /// <summary>
    /// Die Darstellung eines Bauteils im Talrovel-CAD: die Datei seines Symbols.
    /// </summary>
    public class RohrnetzCad
    {
        public string SymbolContentPath { get; set; }
    }
}
