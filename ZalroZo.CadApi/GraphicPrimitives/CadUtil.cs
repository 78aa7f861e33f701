using Teigha.Geometry;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Umrechnungen zwischen der Geometrie des Studios und dem CAD-Kern.
    /// </summary>
    public static class CadUtil
    {
        public static DVector Point3dToDVector(Point3d point)
        {
            return new DVector(point.X, point.Y, point.Z);
        }
    }
}
