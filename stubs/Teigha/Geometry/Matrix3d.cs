// Stand-in for Teigha.Geometry.Matrix3d (ODA Teigha .NET, not served by any registry): a transformation of space.
// Only the displacement, the rotation, the scaling and the alignment of coordinate systems the CAD parts build are offered, computed for real; the stand-in keeps the affine part (three rows
// of four), the fourth row of every matrix it builds being (0,0,0,1). default(Matrix3d) is all zeros, as in Teigha.
using System;

namespace Teigha.Geometry
{
    /// <summary>
    /// A transformation matrix that moves points and vectors.
    /// </summary>
    public struct Matrix3d
    {
        private readonly double _m00, _m01, _m02, _m03;
        private readonly double _m10, _m11, _m12, _m13;
        private readonly double _m20, _m21, _m22, _m23;

        private Matrix3d(double m00, double m01, double m02, double m03,
                         double m10, double m11, double m12, double m13,
                         double m20, double m21, double m22, double m23)
        {
            _m00 = m00; _m01 = m01; _m02 = m02; _m03 = m03;
            _m10 = m10; _m11 = m11; _m12 = m12; _m13 = m13;
            _m20 = m20; _m21 = m21; _m22 = m22; _m23 = m23;
        }

        /// <summary>
        /// The transformation that leaves every point where it is.
        /// </summary>
        public static Matrix3d Identity
        {
            get { return new Matrix3d(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0); }
        }

        /// <summary>
        /// The displacement of every point by the vector.
        /// </summary>
        public static Matrix3d Displacement(Vector3d vector)
        {
            return new Matrix3d(1, 0, 0, vector.X, 0, 1, 0, vector.Y, 0, 0, 1, vector.Z);
        }

        /// <summary>
        /// The rotation by <paramref name="angle"/> (radians, counter-clockwise looking down the axis towards its
        /// start) about the axis with direction <paramref name="axis"/> through <paramref name="center"/>.
        /// </summary>
        public static Matrix3d Rotation(double angle, Vector3d axis, Point3d center)
        {
            Vector3d u = axis.GetNormal();
            double c = Math.Cos(angle);
            double s = Math.Sin(angle);
            double t = 1.0 - c;

            double r00 = t * u.X * u.X + c, r01 = t * u.X * u.Y - s * u.Z, r02 = t * u.X * u.Z + s * u.Y;
            double r10 = t * u.X * u.Y + s * u.Z, r11 = t * u.Y * u.Y + c, r12 = t * u.Y * u.Z - s * u.X;
            double r20 = t * u.X * u.Z - s * u.Y, r21 = t * u.Y * u.Z + s * u.X, r22 = t * u.Z * u.Z + c;

            // The center stays where it is: translation = center - R * center.
            return new Matrix3d(
                r00, r01, r02, center.X - (r00 * center.X + r01 * center.Y + r02 * center.Z),
                r10, r11, r12, center.Y - (r10 * center.X + r11 * center.Y + r12 * center.Z),
                r20, r21, r22, center.Z - (r20 * center.X + r21 * center.Y + r22 * center.Z));
        }

        /// <summary>
        /// The scaling by <paramref name="scaleAll"/> in every direction about <paramref name="center"/>.
        /// </summary>
        public static Matrix3d Scaling(double scaleAll, Point3d center)
        {
            return new Matrix3d(
                scaleAll, 0, 0, center.X * (1 - scaleAll),
                0, scaleAll, 0, center.Y * (1 - scaleAll),
                0, 0, scaleAll, center.Z * (1 - scaleAll));
        }

        internal Point3d Transform(Point3d point)
        {
            return new Point3d(
                _m00 * point.X + _m01 * point.Y + _m02 * point.Z + _m03,
                _m10 * point.X + _m11 * point.Y + _m12 * point.Z + _m13,
                _m20 * point.X + _m21 * point.Y + _m22 * point.Z + _m23);
        }

        internal Vector3d Transform(Vector3d vector)
        {
            return new Vector3d(
                _m00 * vector.X + _m01 * vector.Y + _m02 * vector.Z,
                _m10 * vector.X + _m11 * vector.Y + _m12 * vector.Z,
                _m20 * vector.X + _m21 * vector.Y + _m22 * vector.Z);
        }

        /// <summary>
        /// The transformation that maps the coordinate system (origin, axes) "from" onto the coordinate system "to":
        /// a point with coordinates (a, b, c) in "from" goes to the point with the same coordinates in "to".
        /// </summary>
        public static Matrix3d AlignCoordinateSystem(Point3d fromOrigin, Vector3d fromXAxis, Vector3d fromYAxis, Vector3d fromZAxis,
            Point3d toOrigin, Vector3d toXAxis, Vector3d toYAxis, Vector3d toZAxis)
        {
            // F = the matrix with the "from" axes as columns; its inverse gives the coordinates in "from".
            double a = fromXAxis.X, b = fromYAxis.X, c = fromZAxis.X;
            double d = fromXAxis.Y, e = fromYAxis.Y, f = fromZAxis.Y;
            double g = fromXAxis.Z, h = fromYAxis.Z, k = fromZAxis.Z;
            double det = a * (e * k - f * h) - b * (d * k - f * g) + c * (d * h - e * g);
            double i00 = (e * k - f * h) / det, i01 = (c * h - b * k) / det, i02 = (b * f - c * e) / det;
            double i10 = (f * g - d * k) / det, i11 = (a * k - c * g) / det, i12 = (c * d - a * f) / det;
            double i20 = (d * h - e * g) / det, i21 = (b * g - a * h) / det, i22 = (a * e - b * d) / det;

            // M = T * F^-1, T the matrix with the "to" axes as columns.
            double m00 = toXAxis.X * i00 + toYAxis.X * i10 + toZAxis.X * i20;
            double m01 = toXAxis.X * i01 + toYAxis.X * i11 + toZAxis.X * i21;
            double m02 = toXAxis.X * i02 + toYAxis.X * i12 + toZAxis.X * i22;
            double m10 = toXAxis.Y * i00 + toYAxis.Y * i10 + toZAxis.Y * i20;
            double m11 = toXAxis.Y * i01 + toYAxis.Y * i11 + toZAxis.Y * i21;
            double m12 = toXAxis.Y * i02 + toYAxis.Y * i12 + toZAxis.Y * i22;
            double m20 = toXAxis.Z * i00 + toYAxis.Z * i10 + toZAxis.Z * i20;
            double m21 = toXAxis.Z * i01 + toYAxis.Z * i11 + toZAxis.Z * i21;
            double m22 = toXAxis.Z * i02 + toYAxis.Z * i12 + toZAxis.Z * i22;

            // The "from" origin goes to the "to" origin.
            return new Matrix3d(
                m00, m01, m02, toOrigin.X - (m00 * fromOrigin.X + m01 * fromOrigin.Y + m02 * fromOrigin.Z),
                m10, m11, m12, toOrigin.Y - (m10 * fromOrigin.X + m11 * fromOrigin.Y + m12 * fromOrigin.Z),
                m20, m21, m22, toOrigin.Z - (m20 * fromOrigin.X + m21 * fromOrigin.Y + m22 * fromOrigin.Z));
        }
    }
}
