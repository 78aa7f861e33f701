using Teigha.Geometry;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.Haustechnik.Beschriftung
{
    /// <summary>
    /// Prüft, ob ein Punkt in einem Rechteck (in der XY-Ebene, einschließlich des Randes) liegt.
    /// </summary>
    internal static class InOutRectangleTest
    {
        public static InOutRectangleTestResult Test(Point2d punkt, BoundingBox rechteck)
        {
            return rechteck.IsInBoundingBox(new Point3d(punkt.X, punkt.Y, 0)) ? InOutRectangleTestResult.InTheRectangle : InOutRectangleTestResult.OutOfTheRectangle;
        }
    }
}
