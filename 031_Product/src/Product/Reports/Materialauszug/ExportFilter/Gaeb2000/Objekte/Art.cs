/*
 * Seven award procedures numbered 1 to 7; because no member has value 0, default(Art) matches none
 * of them.
 */
namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.Gaeb2000.Objekte
{
    /// <summary>
    /// Art der Vergabe des Auftraggebers
    /// </summary>
    public enum Art
    {
        OffenesVerfahren = 1,
        NichtoffenesVerfahren = 2,
        Verhandlungsverfahren = 3,
        ÖffentlicheAusschreibung = 4,
        BeschränkteAusschreibung = 5,
        FreihändigeVergabe = 6,
        InternationaleNATO_Ausschreibung = 7
    }
}
