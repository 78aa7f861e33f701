namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Eine Linie einer Trasse (mehrere parallele Linien auf ihren Layern).
    /// </summary>
    public class TrassenItem
    {
    }
}
