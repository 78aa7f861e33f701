// Stand-in for VectorDraw.Professional.vdFigures.vdBlockSetting and vdAttribute of the customised VectorDraw
// Professional the drawing converter (010) was written against (not served by any registry): the settings a block
// keeps as a figure, and the attribute of a block reference. The stand-in cannot read or write DWG/DXF and draws nothing.
using VectorDraw.Professional.vdFigures.Figure2d;

namespace VectorDraw.Professional.vdFigures
{
    /// <summary>
    /// The settings of a block, kept among the figures (not drawn).
    /// </summary>
    public class vdBlockSetting : vdFigure
    {
        public override enumFigure2DType getType()
        {
            return enumFigure2DType.vdFigBLOCKSETTING;
        }
    }

    /// <summary>
    /// An attribute of a block reference: a text with the tag of its attribute definition.
    /// </summary>
    public class vdAttribute : vdText
    {
        public override enumFigure2DType getType()
        {
            return enumFigure2DType.vdFigATTRIB;
        }
    }
}
