// Stand-in for VectorDraw.Geometry.Box of VectorDraw Professional (not served by any registry): a rectangle given by
// its lower left and upper right corners, as the callers use it. The stand-in cannot read or write DWG/DXF.
namespace VectorDraw.Geometry
{
    /// <summary>
    /// An axis-parallel box between two corners.
    /// </summary>
    public class Box
    {
        public Box(gPoint min, gPoint max)
        {
            Min = min;
            Max = max;
        }

        public gPoint Min { get; set; }

        public gPoint Max { get; set; }
    }
}
