using System.Linq;
using Teigha.Colors;
using Teigha.Geometry;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Ein Rechteck als geschlossene Polylinie in einer Farbe des CAD-Kerns (z.B. ein Rahmen um eine Auswahl).
    /// </summary>
    public class CadPolylineRectangle : CadPolyLine
    {
        public CadPolylineRectangle(Color color)
            : base(Enumerable.Empty<Point3d>())
        {
            FrameColor = color;
            IsClosed = true;
        }

        public Color FrameColor { get; private set; }
    }
}
