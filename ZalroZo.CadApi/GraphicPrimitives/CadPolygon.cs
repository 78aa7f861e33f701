using System.Linq;
using Teigha.Colors;
using Teigha.Geometry;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Eine geschlossene, gegebenenfalls gefüllte Fläche in einer Farbe des CAD-Kerns.
    /// </summary>
    public class CadPolygon : CadPolyLine
    {
        public CadPolygon(Color fillColor, bool filled)
            : base(Enumerable.Empty<Point3d>())
        {
            FillColor = fillColor;
            Filled = filled;
            IsClosed = true;
        }

        public Color FillColor { get; private set; }

        public bool Filled { get; private set; }

        /// <summary>
        /// Legt die Ecken der Fläche auf die Ecken des Quaders (in der XY-Ebene).
        /// </summary>
        public void AssignCornerByBoundingBox(BoundingBox boundingBox)
        {
            Points.Clear();
            Points.AddRange(boundingBox.Corners);
        }
    }
}
