using Teigha.Geometry;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Eine Linie von <see cref="StartPoint"/> nach <see cref="EndPoint"/>.
    /// </summary>
    public class CadLine : CadGraphicObject
    {
        public CadLine(Point3d startPoint, Point3d endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public CadLine(string layerId, Point3d startPoint, Point3d endPoint)
            : this(startPoint, endPoint)
        {
            LayerID = layerId;
        }

        public Point3d StartPoint { get; set; }

        public Point3d EndPoint { get; set; }

        /// <summary>
        /// Die Linie als Geometrie.
        /// </summary>
        public LineSegment3d LineSegment
        {
            get { return new LineSegment3d(StartPoint, EndPoint); }
        }

        public override BoundingBox GetBoundingBox()
        {
            return BoundingBox.FromPoints(new[] { StartPoint, EndPoint });
        }
    }
}
