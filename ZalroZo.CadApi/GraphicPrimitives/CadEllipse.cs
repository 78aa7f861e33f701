/*
 * Axis-parallel ellipse with separate X and Y radii; TransformBy moves the center and scales both
 * radii by the same factor, the transformed length of the X unit vector.
 */
using Teigha.Geometry;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Eine achsparallele Ellipse um <see cref="Center"/>.
    /// </summary>
    public class CadEllipse : CadGraphicObject
    {
        public CadEllipse(Point3d center, double radiusX, double radiusY)
        {
            Center = center;
            RadiusX = radiusX;
            RadiusY = radiusY;
        }

        public Point3d Center { get; set; }

        public double RadiusX { get; set; }

        public double RadiusY { get; set; }

        public override void TransformBy(Matrix3d transform)
        {
            Center = Center.TransformBy(transform);
            RadiusX *= GetScale(transform);
            RadiusY *= GetScale(transform);
        }

        public override BoundingBox GetBoundingBox()
        {
            // The box reaches RadiusX to the left and right and RadiusY up and down, at the
            // center's Z: center (0,0) with radii 2 and 1 gives (-2,-1) to (2,1).
            return new BoundingBox(new Point3d(Center.X - RadiusX, Center.Y - RadiusY, Center.Z), new Point3d(Center.X + RadiusX, Center.Y + RadiusY, Center.Z));
        }

        #region Members the labelling plug-in calls

        /// <summary>
        /// Die Ausdehnung der Ellipse.
        /// </summary>
        public BoundingBox BoundingBox
        {
            get { return GetBoundingBox(); }
        }

        #endregion
    }
}
