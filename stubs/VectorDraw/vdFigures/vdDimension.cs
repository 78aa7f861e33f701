// Stand-in for VectorDraw.Professional.vdFigures.vdDimension of VectorDraw Professional (not served by any
// registry): a dimension with the properties the callers use (no measurement). The stand-in cannot read or write
// DWG/DXF and draws nothing.
using System.Collections.Generic;
using VectorDraw.Professional.vdFigures.Figure2d;
using VectorDraw.Professional.vdObjects;

namespace VectorDraw.Professional.vdFigures
{
    public class vdDimension : vdFigure
    {
        /// <summary>
        /// Whether the parts of the dimension keep their own colour instead of the dimension's.
        /// </summary>
        public bool BlockedColor { get; set; }

        public override enumFigure2DType getType()
        {
            return enumFigure2DType.vdFigDIMENSION;
        }

        internal override void DescribeProperties(List<DocumentTextForm.Property> properties, vdDocument document)
        {
            base.DescribeProperties(properties, document);
            properties.Add(new DocumentTextForm.Property("blockedcolor", () => DocumentTextForm.FormatBoolean(BlockedColor),
                value => BlockedColor = DocumentTextForm.ParseBoolean(value)));
        }
    }
}
