namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Ein Textstil einer Zeichnung.
    /// </summary>
    public class CadTextStyle
    {
    }
}
