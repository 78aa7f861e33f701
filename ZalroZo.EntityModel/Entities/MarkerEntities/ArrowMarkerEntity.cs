using System.Collections.Generic;
using Teigha.Geometry;

namespace ZalroZo.EntityModel.Entities.MarkerEntities
{
    /// <summary>
    /// Eine Markierung als Pfeil, der auf einen Punkt eines Objekts zeigt (z.B. einen offenen Anschluss).
    /// </summary>
    public class ArrowMarkerEntity : MarkerEntity
    {
        public ArrowMarkerEntity(string handle, Point3d position)
            : base(handle)
        {
            Position = position;
        }

        public Point3d Position { get; private set; }

        public override IEnumerable<Point3d> GetPoints()
        {
            yield return Position;
        }
    }
}
