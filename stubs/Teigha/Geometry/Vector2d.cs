// Stand-in for Teigha.Geometry.Vector2d (ODA Teigha .NET, not served by any registry): a vector in the plane with the
// members the CAD parts call, computed for real.
using System;

namespace Teigha.Geometry
{
    /// <summary>
    /// A vector in two-dimensional space.
    /// </summary>
    public struct Vector2d
    {
        public Vector2d(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }

        /// <summary>
        /// The angle from the X axis to the vector, counter-clockwise, from 0 to less than 2π.
        /// </summary>
        public double Angle
        {
            get
            {
                double angle = Math.Atan2(Y, X);
                return angle < 0.0 ? angle + 2.0 * Math.PI : angle;
            }
        }
    }
}
