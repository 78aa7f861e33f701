// Stand-in for VectorDraw.Professional.vdFigures.vdBlockRef and vdInsert of VectorDraw Professional (not served by
// any registry): a reference to a block at an insertion point, with its attributes. The stand-in cannot read or
// write DWG/DXF and draws nothing.
using System.Collections.Generic;
using System.Globalization;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures.Figure2d;
using VectorDraw.Professional.vdObjects;

namespace VectorDraw.Professional.vdFigures
{
    /// <summary>
    /// A figure that shows the figures of a block.
    /// </summary>
    public abstract class vdBlockRef : vdFigure
    {
        public vdBlock Block { get; set; }

        /// <summary>
        /// Whether the figures of the block keep their own colour instead of the reference's.
        /// </summary>
        public bool BlockedColor { get; set; }

        /// <summary>
        /// The figures of the block (changing them changes the block, so every reference to it).
        /// </summary>
        public vdSelection InnerSelector
        {
            get { return new vdSelection(Block.Entities); }
        }

        public override enumFigure2DType getType()
        {
            return enumFigure2DType.vdFigBLOCKREF;
        }

        /// <summary>
        /// The name of the block.
        /// </summary>
        public override string Name
        {
            get { return Block == null ? null : Block.Name; }
        }

        internal override void DescribeProperties(List<DocumentTextForm.Property> properties, vdDocument document)
        {
            base.DescribeProperties(properties, document);
            properties.Add(new DocumentTextForm.Property("block", () => Block == null ? null : Block.Name,
                value => Block = document.BlockNamed(value)));
            properties.Add(new DocumentTextForm.Property("blockedcolor", () => DocumentTextForm.FormatBoolean(BlockedColor),
                value => BlockedColor = DocumentTextForm.ParseBoolean(value)));
        }
    }

    /// <summary>
    /// A block reference at an insertion point, with its attributes.
    /// </summary>
    public class vdInsert : vdBlockRef
    {
        public vdInsert()
        {
            InsertionPoint = new gPoint();
            AttributeEntities = new vdEntities(this);
            Xscale = 1.0;
            Yscale = 1.0;
            Zscale = 1.0;
        }

        /// <summary>
        /// Where the block's base point is placed; setting its position moves the reference.
        /// </summary>
        public gPoint InsertionPoint { get; private set; }

        public vdEntities AttributeEntities { get; private set; }

        #region Members of the customised VectorDraw (010's drawing converter)

        /// <summary>
        /// Where the block's base point is placed (the same point as <see cref="InsertionPoint"/>).
        /// </summary>
        public gPoint Position
        {
            get { return InsertionPoint; }
        }

        /// <summary>
        /// The scale factors of the block along its axes (1 when not scaled; negative where mirrored).
        /// </summary>
        public double Xscale { get; set; }

        public double Yscale { get; set; }

        public double Zscale { get; set; }

        /// <summary>
        /// The rotation of the block about the Z axis, in radians.
        /// </summary>
        public double Rotation { get; set; }

        /// <summary>
        /// The number stored in the user data under the key (text in the invariant culture), or null if there is
        /// none or it is no number.
        /// </summary>
        public double? this[string key]
        {
            get
            {
                double value;
                return double.TryParse(GetStringValue(key, null), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : (double?)null;
            }
        }

        #endregion

        protected override void CompleteClone(vdFigure clone, vdDocument document)
        {
            var insert = (vdInsert)clone;
            insert.InsertionPoint = new gPoint(InsertionPoint.x, InsertionPoint.y, InsertionPoint.z);
            insert.AttributeEntities = new vdEntities(insert);
            foreach (vdFigure attribute in AttributeEntities)
            {
                insert.AttributeEntities.AddItem(attribute.Clone(document));
            }
        }

        internal override void DescribeProperties(List<DocumentTextForm.Property> properties, vdDocument document)
        {
            base.DescribeProperties(properties, document);
            properties.Add(new DocumentTextForm.Property("insertion", () => DocumentTextForm.FormatPoint(InsertionPoint),
                value => InsertionPoint = DocumentTextForm.ParsePoint(value)));
        }
    }
}
