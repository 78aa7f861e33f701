using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Die Stützpunkte einer Linie.
    /// </summary>
    public class CadLineCoordinates
    {
        private readonly CadLine _line;

        public CadLineCoordinates(CadLine line)
        {
            _line = line;
        }

        /// <summary>
        /// Die Stützpunkte, die (in Richtung der Linie) hinter dem Punkt liegen, bis zur Zahl.
        /// </summary>
        public IEnumerable<Point3d> PruneBehind(Point3d point, int count)
        {
            Vector3d direction = _line.DirectionTo;
            return new[] { _line.StartPoint, _line.EndPoint }
                .Where(p => { Vector3d v = point.GetVectorTo(p); return v.X * direction.X + v.Y * direction.Y + v.Z * direction.Z > 0; })
                .Take(count)
                .ToList();
        }
    }

    /// <summary>
    /// Eine Geometrie aus Kanten (z.B. ein Linienzug), zu der ein Grafikobjekt gehört.
    /// </summary>
    public class CadGeometryCompound
    {
        public CadGeometryCompound(params object[] edges)
        {
            Edges = edges;
        }

        public IEnumerable<object> Edges { get; private set; }
    }
}
