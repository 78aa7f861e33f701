// Stand-in for Teigha.Geometry.Plane (ODA Teigha .NET, not served by any registry): a plane through a point with its
// normal (the building model's floor plane).
namespace Teigha.Geometry
{
    /// <summary>
    /// The plane through <see cref="PointOnPlane"/> perpendicular to <see cref="Normal"/>.
    /// </summary>
    public class Plane
    {
        public Plane(Point3d origin, Vector3d normal)
        {
            PointOnPlane = origin;
            Normal = normal;
        }

        public Point3d PointOnPlane { get; private set; }

        public Vector3d Normal { get; private set; }
    }
}
