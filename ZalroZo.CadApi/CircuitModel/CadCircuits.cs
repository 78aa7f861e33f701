using ZalroZo.CadApi.DocumentHandling;

namespace ZalroZo.CadApi.CircuitModel
{
    /// <summary>
    /// Die Kreise (Leitungskreise) einer Zeichnung. Ihre Objekte liefert das Objektmodell der Zeichnung
    /// (<c>GetEntities</c> in ZalroZo.EntityModel).
    /// </summary>
    public class CadCircuits
    {
        public CadCircuits(CadDocument cadDocument)
        {
            CadDocument = cadDocument;
        }

        public CadDocument CadDocument { get; private set; }
    }
}
