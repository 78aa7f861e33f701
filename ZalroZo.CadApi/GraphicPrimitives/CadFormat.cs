namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Das Format eines Grafikobjekts, wie die CAD-Anwendung es überträgt.
    /// </summary>
    public class CadFormat
    {
    }
}
