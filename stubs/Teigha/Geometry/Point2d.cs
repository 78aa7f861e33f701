// Stand-in for Teigha.Geometry.Point2d (ODA Teigha .NET, not served by any registry): a point in the plane; the
// callers only build it from two coordinates, which it keeps.
namespace Teigha.Geometry
{
    /// <summary>
    /// A point in two-dimensional space.
    /// </summary>
    public struct Point2d
    {
        public Point2d(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }
    }
}
