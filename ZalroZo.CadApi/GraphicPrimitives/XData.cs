namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Erweiterte Daten (XData) eines Grafikobjekts.
    /// </summary>
    public class XData
    {
    }
}
