namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Die Datenbank der Zeichnung mit ihren Tabellen.
    /// </summary>
    public class ZalroZoCadDataBase
    {
        /// <summary>
        /// Die Tabelle der Textstile.
        /// </summary>
        public TextStyleTable TextStyleTable { get; } = new TextStyleTable();
    }
}
