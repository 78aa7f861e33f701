using Teigha.Geometry;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Ein Text am Basispunkt.
    /// </summary>
    public class CadText : CadGraphicObject
    {
        public CadText(Point3d basePoint, double height, string text)
        {
            BasePoint = basePoint;
            Height = height;
            Text = text;
        }

        public Point3d BasePoint { get; set; }

        public double Height { get; set; }

        public string Text { get; set; }

        public override BoundingBox GetBoundingBox()
        {
            return new BoundingBox(BasePoint, new Point3d(BasePoint.X + Height * (Text ?? string.Empty).Length, BasePoint.Y + Height, BasePoint.Z));
        }
    }
}
