using Teigha.Geometry;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Die Umrechnung zwischen den Koordinaten eines Objekts (PCS, z.B. eines Blocks) und der Zeichnung (WCS).
    /// </summary>
    public class CoordTransformationMatrix
    {
        /// <summary>
        /// Die Umrechnung für das Koordinatensystem mit den Achsen und dem Ursprung (in Zeichnungskoordinaten).
        /// </summary>
        public CoordTransformationMatrix(Vector3d xAxis, Vector3d yAxis, Vector3d zAxis, Point3d origin)
        {
            PCS2WCS = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, origin, xAxis, yAxis, zAxis);
            WCS2PCS = Matrix3d.AlignCoordinateSystem(origin, xAxis, yAxis, zAxis, Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis);
        }

        /// <summary>
        /// Von den Koordinaten des Objekts in die der Zeichnung.
        /// </summary>
        public Matrix3d PCS2WCS { get; private set; }

        /// <summary>
        /// Von den Koordinaten der Zeichnung in die des Objekts.
        /// </summary>
        public Matrix3d WCS2PCS { get; private set; }

        /// <summary>
        /// Der Punkt (in Koordinaten des Objekts) in Zeichnungskoordinaten.
        /// </summary>
        public Point3d PointToModel(Point3d point)
        {
            return point.TransformBy(PCS2WCS);
        }
    }
}
