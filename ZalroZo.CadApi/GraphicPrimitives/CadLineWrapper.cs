using Teigha.Geometry;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Legt Linien an, die noch in keiner Zeichnung liegen.
    /// </summary>
    public static class CadLineWrapper
    {
        /// <summary>
        /// Eine neue Linie ohne Länge im Ursprung.
        /// </summary>
        public static CadLine NewLine()
        {
            return new CadLine(Point3d.Origin, Point3d.Origin);
        }

        /// <summary>
        /// Eine neue Linie mit den Punkten, dem Layer, der Darstellung und den Daten der Vorlage.
        /// </summary>
        public static CadLine NewLine(CadLine template)
        {
            return (CadLine)template.Clone();
        }
    }
}
