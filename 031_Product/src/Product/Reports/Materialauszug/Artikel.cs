/*
 * Holds one catalog article record with every field as text. ArtikelRepository fills it by column
 * name from its catalog query, and StücklistenGeneratorService reads it to build positions.
 */
namespace Talrovel.Product.Reports.Materialauszug
{
    public class Artikel
    {
        public string ArtikelNr { get; set; }
        public string Kurztext1 { get; set; }
        public string Kurztext2 { get; set; }
        public string Mengeneinheit { get; set; }
        public string PreisKZ { get; set; }
        public string Preiseinheit { get; set; }
        /// <summary>
        /// Text, not a number: StücklistenGeneratorService parses it and multiplies by 0.01, so
        /// "1250" becomes 12.50.
        /// </summary>
        public string Preis { get; set; }
        public string Rabattgruppe { get; set; }
        public string Hauptwarengruppe { get; set; }
        public string Warengruppe { get; set; }
        public string Matchcode { get; set; }
        public string Herstellernummer { get; set; }
        public string Herstellertype { get; set; }
        public string EAN { get; set; }
        /// <summary>
        /// Filled from the joined long-text table; null when the article has no matching long-text
        /// row.
        /// </summary>
        public string Langtext { get; set; }
    }
}
