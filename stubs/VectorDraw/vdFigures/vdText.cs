// Stand-in for VectorDraw.Professional.vdFigures.vdText and vdAttdef of VectorDraw Professional (not served by any
// registry): a text and an attribute definition with their strings. The stand-in cannot read or write DWG/DXF and
// draws nothing.
using System.Collections.Generic;
using VectorDraw.Professional.vdFigures.Figure2d;
using VectorDraw.Professional.vdObjects;

namespace VectorDraw.Professional.vdFigures
{
    public class vdText : vdFigure
    {
        public vdText()
        {
            TextString = string.Empty;
        }

        public string TextString { get; set; }

        public override enumFigure2DType getType()
        {
            return enumFigure2DType.vdFigTEXT;
        }

        internal override void DescribeProperties(List<DocumentTextForm.Property> properties, vdDocument document)
        {
            base.DescribeProperties(properties, document);
            properties.Add(new DocumentTextForm.Property("text", () => TextString, value => TextString = value));
        }
    }

    /// <summary>
    /// An attribute definition of a block: its tag or prompt (<see cref="vdText.TextString"/>) and its default value.
    /// </summary>
    public class vdAttdef : vdText
    {
        public vdAttdef()
        {
            DefaultString = string.Empty;
        }

        public string DefaultString { get; set; }

        public override enumFigure2DType getType()
        {
            return enumFigure2DType.vdFigATTDEF;
        }

        internal override void DescribeProperties(List<DocumentTextForm.Property> properties, vdDocument document)
        {
            base.DescribeProperties(properties, document);
            properties.Add(new DocumentTextForm.Property("default", () => DefaultString, value => DefaultString = value));
        }
    }
}
