// Stand-in for Autodesk.AutoCAD.DatabaseServices.BlockReference (AutoCAD .NET API, not served by any registry): a
// reference to a block definition at an insertion point, with its attributes. The stand-in keeps no graphics of
// the blocks, so a reference's extents are its insertion point.
using Teigha.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// A reference to a block definition.
    /// </summary>
    public class BlockReference : Entity
    {
        public BlockReference(Point3d position, ObjectId blockTableRecord)
        {
            Position = position;
            BlockTableRecord = blockTableRecord;
            AttributeCollection = new AttributeCollection(this);
        }

        public Point3d Position { get; set; }

        /// <summary>
        /// The rotation about the insertion point, in radians.
        /// </summary>
        public double Rotation { get; set; }

        /// <summary>
        /// The id of the referenced block definition.
        /// </summary>
        public ObjectId BlockTableRecord { get; private set; }

        /// <summary>
        /// The name of the referenced block.
        /// </summary>
        public string Name
        {
            get { return ((BlockTableRecord)BlockTableRecord.Object).Name; }
        }

        public AttributeCollection AttributeCollection { get; private set; }

        public override Extents3d GeometricExtents
        {
            get { return new Extents3d(Position, Position); }
        }
    }
}
