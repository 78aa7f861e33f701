/*
 * Read-only origin with three axis vectors; the constructor stores the axes as given without
 * normalizing or checking them, and Copy builds a new instance from the same four values.
 */
using Teigha.Geometry;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Ein Koordinatensystem in der Zeichnung: Ursprung und Achsen.
    /// </summary>
    public class CadCoordinateSystem
    {
        public CadCoordinateSystem(Point3d origin, Vector3d x, Vector3d y, Vector3d z)
        {
            Origin = origin;
            X = x;
            Y = y;
            Z = z;
        }

        public Point3d Origin { get; private set; }

        public Vector3d X { get; private set; }

        public Vector3d Y { get; private set; }

        public Vector3d Z { get; private set; }

        public CadCoordinateSystem Copy()
        {
            return new CadCoordinateSystem(Origin, X, Y, Z);
        }
    }
}
