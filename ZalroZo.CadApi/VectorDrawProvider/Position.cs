using VectorDraw.Geometry;

namespace ZalroZo.CadApi.VectorDrawProvider
{
    /// <summary>
    /// Die Lage eines Objekts in einer Zeichnung des internen CAD.
    /// </summary>
    public class Position : gPoint
    {
        public Position(double x, double y, double z)
            : base(x, y, z)
        {
        }
    }
}
