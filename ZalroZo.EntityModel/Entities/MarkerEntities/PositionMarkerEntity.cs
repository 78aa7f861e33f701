using Teigha.Geometry;

namespace ZalroZo.EntityModel.Entities.MarkerEntities
{
    /// <summary>
    /// Eine Markierung eines Punkts der Zeichnung.
    /// </summary>
    public class PositionMarkerEntity : MarkerEntity
    {
        public PositionMarkerEntity(string handle, Point3d position)
            : base(handle)
        {
            Position = position;
        }

        public Point3d Position { get; private set; }
    }
}
