namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
    /// <summary>
    /// Das Symbol eines Bauteils in der Bauteilbibliothek: seine Id und die Id seines Symbols.
    /// </summary>
    public class BauKomponentenSymbol
    {
        public string ID { get; set; }

        public string Symbol { get; set; }
    }

    /// <summary>
    /// Die Darstellung eines Bauteils im Talrovel-CAD: die Datei seines Symbols.
    /// </summary>
    public class RohrnetzCad
    {
        public string SymbolContentPath { get; set; }
    }
}
