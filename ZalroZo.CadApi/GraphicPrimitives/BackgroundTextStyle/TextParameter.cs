namespace ZalroZo.CadApi.GraphicPrimitives.BackgroundTextStyle
{
    /// <summary>
    /// Die Parameter der Texte, die das Studio in Zeichnungen schreibt (z.B. Beschriftungen): Textgröße, Textstil und
    /// Breitenfaktor.
    /// </summary>
    public static class TextParameter
    {
        static TextParameter()
        {
            TextSize = 0.175;
            TextStyleName = "Standard";
            WidthFactor = 0.75;
        }

        public static double TextSize { get; set; }

        public static string TextStyleName { get; set; }

        public static double WidthFactor { get; set; }

        public static void GetTextParameter(out double textSize, out string textStyleName, out double widthFactor)
        {
            textSize = TextSize;
            textStyleName = TextStyleName;
            widthFactor = WidthFactor;
        }
    }
}
