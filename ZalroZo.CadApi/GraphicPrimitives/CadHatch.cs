using System.Collections.Generic;
using Teigha.Geometry;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Eine Schraffur: eine mit einem Muster gefüllte geschlossene Umgrenzung.
    /// </summary>
    public class CadHatch : CadPolyLine
    {
        public CadHatch(IEnumerable<Point3d> boundary)
            : base(boundary)
        {
            IsClosed = true;
        }
    }
}
