// Stand-in for Teigha.Geometry.Vector3d (ODA Teigha .NET, not served by any registry): a vector in space with the
// members the CAD parts call, computed for real. IsZeroLength and GetNormal use Teigha's default vector tolerance
// (1e-10); Equals compares exactly.
using System;

namespace Teigha.Geometry
{
    /// <summary>
    /// A vector in three-dimensional space.
    /// </summary>
    public struct Vector3d
    {
        private const double EqualVector = 1e-10;

        public Vector3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3d XAxis
        {
            get { return new Vector3d(1.0, 0.0, 0.0); }
        }

        public static Vector3d YAxis
        {
            get { return new Vector3d(0.0, 1.0, 0.0); }
        }

        public static Vector3d ZAxis
        {
            get { return new Vector3d(0.0, 0.0, 1.0); }
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        public double Length
        {
            get { return Math.Sqrt(LengthSqrd); }
        }

        public double LengthSqrd
        {
            get { return X * X + Y * Y + Z * Z; }
        }

        /// <summary>
        /// The unit vector in this direction; a zero-length vector is returned unchanged.
        /// </summary>
        public Vector3d GetNormal()
        {
            return IsZeroLength() ? this : this * (1.0 / Length);
        }

        /// <summary>
        /// The angle between the two vectors, from 0 to π.
        /// </summary>
        public double GetAngleTo(Vector3d vector)
        {
            return Math.Atan2(Cross(this, vector).Length, X * vector.X + Y * vector.Y + Z * vector.Z);
        }

        /// <summary>
        /// A vector perpendicular to this one, chosen by the arbitrary axis algorithm: the Z axis crossed with this
        /// vector, or the Y axis crossed with it when this vector lies close to the Z axis.
        /// </summary>
        public Vector3d GetPerpendicularVector()
        {
            return Math.Abs(X) < 1.0 / 64.0 && Math.Abs(Y) < 1.0 / 64.0 ? Cross(YAxis, this) : Cross(ZAxis, this);
        }

        public bool IsZeroLength()
        {
            return Length <= EqualVector;
        }

        /// <summary>
        /// The cross product of this vector and <paramref name="vector"/>.
        /// </summary>
        public Vector3d CrossProduct(Vector3d vector)
        {
            return Cross(this, vector);
        }

        public Vector3d Subtract(Vector3d vector)
        {
            return new Vector3d(X - vector.X, Y - vector.Y, Z - vector.Z);
        }

        /// <summary>
        /// The vector transformed by the matrix; a displacement does not move a vector.
        /// </summary>
        public Vector3d TransformBy(Matrix3d leftSide)
        {
            return leftSide.Transform(this);
        }

        public static Vector3d operator *(Vector3d vector, double factor)
        {
            return new Vector3d(vector.X * factor, vector.Y * factor, vector.Z * factor);
        }

        public static Vector3d operator -(Vector3d vector)
        {
            return new Vector3d(-vector.X, -vector.Y, -vector.Z);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is Vector3d))
            {
                return false;
            }

            var vector = (Vector3d)obj;
            return X == vector.X && Y == vector.Y && Z == vector.Z;
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919);
        }

        private static Vector3d Cross(Vector3d left, Vector3d right)
        {
            return new Vector3d(left.Y * right.Z - left.Z * right.Y, left.Z * right.X - left.X * right.Z, left.X * right.Y - left.Y * right.X);
        }
    }
}
