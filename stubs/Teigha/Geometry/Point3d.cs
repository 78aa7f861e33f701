// Stand-in for Teigha.Geometry.Point3d (ODA Teigha .NET, not served by any registry): a point in space with the
// members the CAD parts call, computed for real. IsEqualTo compares within Teigha's default point tolerance (1e-10);
// == and Equals compare exactly. ToString writes "(x,y,z)" with invariant numbers.
using System.Globalization;

namespace Teigha.Geometry
{
    /// <summary>
    /// A point in three-dimensional space.
    /// </summary>
    public struct Point3d
    {
        private const double EqualPoint = 1e-10;

        public Point3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// The point of the coordinates x, y, z in the array (as AutoCAD's COM interface gives points).
        /// </summary>
        public Point3d(double[] xyz)
            : this(xyz[0], xyz[1], xyz[2])
        {
        }

        /// <summary>
        /// The point (0,0,0).
        /// </summary>
        public static Point3d Origin
        {
            get { return new Point3d(0.0, 0.0, 0.0); }
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        public double DistanceTo(Point3d point)
        {
            return GetVectorTo(point).Length;
        }

        /// <summary>
        /// The vector from this point to <paramref name="point"/>.
        /// </summary>
        public Vector3d GetVectorTo(Point3d point)
        {
            return new Vector3d(point.X - X, point.Y - Y, point.Z - Z);
        }

        /// <summary>
        /// The vector from the origin to this point.
        /// </summary>
        public Vector3d GetAsVector()
        {
            return new Vector3d(X, Y, Z);
        }

        /// <summary>
        /// The coordinates x, y, z as an array.
        /// </summary>
        public double[] ToArray()
        {
            return new[] { X, Y, Z };
        }

        public Point3d Add(Vector3d vector)
        {
            return new Point3d(X + vector.X, Y + vector.Y, Z + vector.Z);
        }

        public Point3d TransformBy(Matrix3d leftSide)
        {
            return leftSide.Transform(this);
        }

        /// <summary>
        /// The point rotated by <paramref name="angle"/> (radians, counter-clockwise looking down the axis
        /// <paramref name="vector"/> towards its start) about that axis through <paramref name="centerPoint"/>.
        /// </summary>
        public Point3d RotateBy(double angle, Vector3d vector, Point3d centerPoint)
        {
            return TransformBy(Matrix3d.Rotation(angle, vector, centerPoint));
        }

        /// <summary>
        /// Whether both points lie within the default point tolerance of each other.
        /// </summary>
        public bool IsEqualTo(Point3d point)
        {
            return DistanceTo(point) <= EqualPoint;
        }

        public static Vector3d operator -(Point3d left, Point3d right)
        {
            return right.GetVectorTo(left);
        }

        public static Point3d operator +(Point3d point, Vector3d vector)
        {
            return point.Add(vector);
        }

        public static Point3d operator -(Point3d point, Vector3d vector)
        {
            return new Point3d(point.X - vector.X, point.Y - vector.Y, point.Z - vector.Z);
        }

        public static bool operator ==(Point3d left, Point3d right)
        {
            return left.X == right.X && left.Y == right.Y && left.Z == right.Z;
        }

        public static bool operator !=(Point3d left, Point3d right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return obj is Point3d && this == (Point3d)obj;
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0},{1},{2})", X, Y, Z);
        }
    }
}
