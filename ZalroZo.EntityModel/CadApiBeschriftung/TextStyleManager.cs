using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.EntityModel.Beschriftung
{
    /// <summary>
    /// Die Textstile, mit denen Beschriftungen in die Zeichnung geschrieben werden.
    /// </summary>
    public static class TextStyleManager
    {
        /// <summary>
        /// Der Textstil der Zeichnung für den Textstil einer Beschriftung: die Zeichnung führt die Textstile der
        /// Beschriftungen so, wie sie sind.
        /// </summary>
        public static CadTextStyle GetTextStyle(CadTextStyle textStyle)
        {
            return textStyle;
        }
    }
}
