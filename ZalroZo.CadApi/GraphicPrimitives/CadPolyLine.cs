using System.Collections.Generic;
using Teigha.Geometry;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Eine Polylinie durch ihre Punkte, offen oder geschlossen.
    /// </summary>
    public class CadPolyLine : CadGraphicObject
    {
        public CadPolyLine(IEnumerable<Point3d> points)
        {
            Points = new List<Point3d>(points);
        }

        public List<Point3d> Points { get; private set; }

        public bool IsClosed { get; set; }

        public override BoundingBox GetBoundingBox()
        {
            return BoundingBox.FromPoints(Points);
        }
    }
}
