namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Die festen Textstile der Zeichnung.
    /// </summary>
    public enum StaticTextStyle
    {
        /// <summary>
        /// Der Textstil der Zeichnungslegende.
        /// </summary>
        Legende
    }
}
