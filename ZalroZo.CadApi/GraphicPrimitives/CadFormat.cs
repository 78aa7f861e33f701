using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using ZalroZo.CadApi.GraphicPrimitives.BackgroundTextStyle;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Das Format eines Grafikobjekts, wie die CAD-Anwendung es überträgt.
    /// </summary>
    public class CadFormat
    {
        public CadColor Color { get; set; }

        public CadLineType LineType { get; set; }

        public CadLineWeight LineWeight { get; set; }

        #region Members the labelling plug-in calls

        /// <summary>
        /// Das Format eines Textblocks: seine Zeilen, die erste zuunterst.
        /// </summary>
        public CadFormat(IEnumerable<CadText> textZeilen)
        {
            Texts = new List<CadText>(textZeilen);
        }

        /// <summary>
        /// Die Zeilen des Textblocks, die erste zuunterst.
        /// </summary>
        public List<CadText> Texts { get; private set; }

        /// <summary>
        /// Die Länge der längsten Zeile in Zeichen (in jeder Schreibrichtung dieselbe).
        /// </summary>
        public int GetMaxTextLength(CadBlock.Rotation direction)
        {
            return Texts.Select(text => (text.Text ?? string.Empty).Length).Concat(new[] { 0 }).Max();
        }

        /// <summary>
        /// Der Rahmen um den Textblock: so breit wie angegeben, ab der Höhe <paramref name="unten"/> eine Zeilenhöhe
        /// (zwei Textgrößen) je Zeile hoch, mit einer halben Textgröße Abstand über und unter den Zeilen, wenn verlangt.
        /// </summary>
        public BoundingBox GetBorder(double breite, double unten, bool abstandOben, bool abstandUnten)
        {
            TextParameter.GetTextParameter(out double textSize, out _, out _);
            double hoehe = Texts.Count * 2 * textSize + (abstandOben ? textSize / 2 : 0) + (abstandUnten ? textSize / 2 : 0);
            return new BoundingBox(new Point3d(0, unten, 0), new Point3d(breite, unten + hoehe, 0));
        }

        #endregion
    }
}
