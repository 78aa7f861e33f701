/*
 * Mutable data holder pairing an article number and maker with a quantity, an untyped component
 * reference and a category.
 */
namespace Talrovel.Product.Contracts
{
    public class ProductId
    {
        public string ArtikelNr { get; set; }
        public string Hersteller { get; set; }
        public double Anzahl { get; set; }
        public object Bauteil { get; set; }
        public ProduktKategorie ProduktKategorie { get; set; }
    }  
}
