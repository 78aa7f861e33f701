using Teigha.Geometry;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Ein veränderbarer Punkt der Zeichnung (z.B. eine Kopie eines Linienpunkts, deren Koordinaten gesetzt werden).
    /// </summary>
    public class CadPoint3D
    {
        public CadPoint3D(Point3d point)
        {
            X = point.X;
            Y = point.Y;
            Z = point.Z;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        public static implicit operator Point3d(CadPoint3D point)
        {
            return new Point3d(point.X, point.Y, point.Z);
        }
    }
}
