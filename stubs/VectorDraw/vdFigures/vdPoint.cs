// Stand-in for VectorDraw.Professional.vdFigures.vdPoint of VectorDraw Professional (not served by any registry): a
// point figure. The stand-in cannot read or write DWG/DXF and draws nothing.
using System.Collections.Generic;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures.Figure2d;
using VectorDraw.Professional.vdObjects;

namespace VectorDraw.Professional.vdFigures
{
    public class vdPoint : vdFigure
    {
        /// <summary>
        /// Tells a position setter that the position is taken from the given point.
        /// </summary>
        public const bool GetByPoint = true;

        public vdPoint() : this(0.0, 0.0, 0.0)
        {
        }

        public vdPoint(double x, double y, double z)
        {
            InsPoint = new gPoint(x, y, z);
        }

        /// <summary>
        /// Where the point is.
        /// </summary>
        public gPoint InsPoint { get; private set; }

        public override enumFigure2DType getType()
        {
            return enumFigure2DType.vdFigPOINT;
        }

        protected override void CompleteClone(vdFigure clone, vdDocument document)
        {
            ((vdPoint)clone).InsPoint = new gPoint(InsPoint.x, InsPoint.y, InsPoint.z);
        }

        internal override void DescribeProperties(List<DocumentTextForm.Property> properties, vdDocument document)
        {
            base.DescribeProperties(properties, document);
            properties.Add(new DocumentTextForm.Property("position", () => DocumentTextForm.FormatPoint(InsPoint),
                value => InsPoint = DocumentTextForm.ParsePoint(value)));
        }
    }
}
