/*
 * Circle given by center and radius; TransformBy moves the center and scales the radius by the
 * length the matrix gives the X unit vector.
 */
using Teigha.Geometry;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Ein Kreis um <see cref="Center"/>.
    /// </summary>
    public class CadCircle : CadGraphicObject
    {
        public CadCircle(Point3d center, double radius)
        {
            Center = center;
            Radius = radius;
        }

        public Point3d Center { get; set; }

        public double Radius { get; set; }

        public override void TransformBy(Matrix3d transform)
        {
            Center = Center.TransformBy(transform);
            Radius *= GetScale(transform);
        }

        public override BoundingBox GetBoundingBox()
        {
            // Flat box at the center's Z: center (2,3) with radius 1 spans (1,2) to (3,4).
            return new BoundingBox(new Point3d(Center.X - Radius, Center.Y - Radius, Center.Z), new Point3d(Center.X + Radius, Center.Y + Radius, Center.Z));
        }
    }
}
