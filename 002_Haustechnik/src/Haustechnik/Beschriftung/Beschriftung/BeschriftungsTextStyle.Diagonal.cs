using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.Haustechnik.Beschriftung
{
    /// <summary>
    /// Die Textstile, die die Beschriftung besonders darstellt.
    /// </summary>
    internal partial class TextStyle
    {
        /// <summary>
        /// Der Textstil diagonal geschriebener Beschriftungen; ihr Rahmen ist halb so breit.
        /// </summary>
        internal static readonly CadTextStyle Diagonal = new CadTextStyle("Diagonal", "Arial");
    }
}
