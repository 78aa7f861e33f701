// Stand-in for Teigha.Geometry.BoundBlock3d (ODA Teigha .NET, not served by any registry): the box around the points it
// is extended by (the building model's bounding block of all floors), computed for real.
namespace Teigha.Geometry
{
    /// <summary>
    /// The axis-parallel box around the points given to <see cref="Extend"/> (empty until the first).
    /// </summary>
    public class BoundBlock3d
    {
        private Point3d? _minimum;
        private Point3d? _maximum;

        /// <summary>
        /// Extends the box so that it holds the point.
        /// </summary>
        public BoundBlock3d Extend(Point3d point)
        {
            _minimum = _minimum.HasValue ? new Point3d(System.Math.Min(_minimum.Value.X, point.X), System.Math.Min(_minimum.Value.Y, point.Y), System.Math.Min(_minimum.Value.Z, point.Z)) : point;
            _maximum = _maximum.HasValue ? new Point3d(System.Math.Max(_maximum.Value.X, point.X), System.Math.Max(_maximum.Value.Y, point.Y), System.Math.Max(_maximum.Value.Z, point.Z)) : point;
            return this;
        }

        public Point3d GetMinimumPoint()
        {
            return _minimum.GetValueOrDefault();
        }

        public Point3d GetMaximumPoint()
        {
            return _maximum.GetValueOrDefault();
        }
    }
}
