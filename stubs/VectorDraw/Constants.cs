// Stand-in for the constants of VectorDraw Professional (not served by any registry): the enumerations the callers
// use. The stand-in cannot read or write DWG/DXF; the drawing type and version passed to SaveAs are recorded in the
// text form it writes instead.
namespace VectorDraw.Professional.Constants
{
    /// <summary>
    /// The file type a drawing is saved as.
    /// </summary>
    public enum enumDrawingType
    {
        vdDrawingDwg
    }
}

namespace VectorDraw.Professional.vdPrimaries
{
    public class vdConstants
    {
        /// <summary>
        /// The DWG versions a drawing can be saved as.
        /// </summary>
        public enum vdWriteDrawingTypes
        {
            VectorDrawR12Dwg,
            VectorDrawR15Dwg,
            VectorDrawR18Dwg
        }

        public class vdPrimaryStyles
        {
            /// <summary>
            /// Line weights in hundredths of a millimetre (the callers cast the millimetres times 100 to it).
            /// </summary>
            public enum LineweightStyles
            {
                /// <summary>
                /// Only ByLayer is named here; VectorDraw also names ByBlock and the standard
                /// weights.
                /// </summary>
                LW_BYLAYER = -1
            }
        }
    }
}

namespace VectorDraw.Professional.vdFigures.Figure2d
{
    /// <summary>
    /// The kind of a figure, as vdFigure.getType() gives it.
    /// </summary>
    public enum enumFigure2DType
    {
        vdFigPOINT,
        vdFigTEXT,
        vdFigATTDEF,
        vdFigBLOCKREF,
        vdFigDIMENSION,
        vdFigATTRIB,
        vdFigBLOCKSETTING,
        vdFigAREA
    }
}
