namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Das Format eines Grafikobjekts: Farbe, Linientyp und Linienstärke.
    /// </summary>
    public class CadFormat
    {
    }
}
