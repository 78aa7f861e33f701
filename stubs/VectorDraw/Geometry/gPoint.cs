// Stand-in for VectorDraw.Geometry.gPoint of VectorDraw Professional (not served by any registry): a point with
// its three coordinates, as the callers use it. The stand-in cannot read or write DWG/DXF.
namespace VectorDraw.Geometry
{
    /// <summary>
    /// A point in drawing coordinates; a figure hands out its own instance, so changing it moves the figure.
    /// </summary>
    public class gPoint
    {
        public double x;

        public double y;

        public double z;

        public gPoint()
        {
        }

        public gPoint(double x, double y, double z)
        {
            SetPosition(x, y, z);
        }

        /// <summary>
        /// Moves the point to the given coordinates.
        /// </summary>
        public void SetPosition(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}
