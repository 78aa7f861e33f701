using System;
using Teigha.Geometry;

namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Rechnungen mit Punkten der Zeichnung.
    /// </summary>
    public static class Point3dExtensions
    {
        /// <summary>
        /// Der Winkel der Richtung vom Punkt zum anderen Punkt in der XY-Ebene, gegen die X-Achse (-π bis π).
        /// </summary>
        public static double GetAngleTo(this Point3d point, Point3d other)
        {
            return Math.Atan2(other.Y - point.Y, other.X - point.X);
        }

        /// <summary>
        /// Der Punkt mit einem anderen X-Wert.
        /// </summary>
        public static Point3d WithX(this Point3d point, double x)
        {
            return new Point3d(x, point.Y, point.Z);
        }

        /// <summary>
        /// Der Punkt mit einem anderen Y-Wert.
        /// </summary>
        public static Point3d WithY(this Point3d point, double y)
        {
            return new Point3d(point.X, y, point.Z);
        }

        /// <summary>
        /// Der Punkt in der XY-Ebene.
        /// </summary>
        public static Point2d ToPoint2d(this Point3d point)
        {
            return new Point2d(point.X, point.Y);
        }
    }
}
