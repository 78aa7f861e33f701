using ZalroZo.CadApi.DocumentHandling;

namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Das Symbol eines Objekts: bringt es als Grafikobjekt in eine Zeichnung.
    /// </summary>
    public interface ICadSymbol
    {
        /// <summary>
        /// Fügt das Symbol der Zeichnung hinzu.
        /// </summary>
        bool AddToDrawingInteractive(CadDocument cadDocument);
    }
}
