using Teigha.Geometry;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Eine Kante eines <see cref="BoundingBox"/>.
    /// </summary>
    public class BoundingBoxKante
    {
        public BoundingBoxKante(Point3d startPoint, Point3d endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public Point3d StartPoint { get; private set; }

        public Point3d EndPoint { get; private set; }

        /// <summary>
        /// Die Kante als Strecke.
        /// </summary>
        public LineSegment3d GetEdge()
        {
            return new LineSegment3d(StartPoint, EndPoint);
        }
    }
}
