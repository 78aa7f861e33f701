namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Ein Textstil einer Zeichnung.
    /// </summary>
    public class CadTextStyle
    {

        #region Members the labelling plug-in calls

        /// <summary>
        /// Ein Textstil unter seinem Namen mit seiner Schriftart.
        /// </summary>
        public CadTextStyle(string textStyleName, string fontName)
        {
            // Height is not set here and stays 0 until a caller assigns it.
            TextStyleName = textStyleName;
            FontName = fontName;
        }

        public string TextStyleName { get; set; }

        public string FontName { get; set; }

        /// <summary>
        /// Die Schrifthöhe in Zeichnungseinheiten.
        /// </summary>
        public double Height { get; set; }

        #endregion
    }
}
