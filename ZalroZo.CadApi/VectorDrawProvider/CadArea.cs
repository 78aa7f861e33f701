using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdFigures.Figure2d;

namespace ZalroZo.CadApi.VectorDrawProvider
{
    /// <summary>
    /// Eine Fläche (z.B. ein Raum) in einer Zeichnung des internen CAD.
    /// </summary>
    public class CadArea : vdFigure
    {
        public override enumFigure2DType getType()
        {
            return enumFigure2DType.vdFigAREA;
        }
    }
}
