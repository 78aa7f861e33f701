using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Eine eingefügte Blockdefinition: Position, Drehung, Skalierung und die Werte ihrer Attribute.
    /// </summary>
    public class CadBlockReference : CadGraphicObject
    {
        public CadBlockReference(CadBlock block, Point3d position)
        {
            Block = block;
            Position = position;
            Scale = 1.0;
            Attributes = new CadAttributeList();
            foreach (CadAttribute definition in block.Attributes)
            {
                Attributes.Add(new CadAttribute(definition.Tag, definition.Text) { Position = definition.Position, Height = definition.Height });
            }
        }

        public CadBlock Block { get; private set; }

        public string BlockName
        {
            get { return Block.Name; }
        }

        public Point3d Position { get; set; }

        /// <summary>
        /// Die Drehung in Bogenmaß um die Z-Achse.
        /// </summary>
        public double Rotation { get; set; }

        public double Scale { get; set; }

        public CadAttributeList Attributes { get; private set; }

        public override BoundingBox GetBoundingBox()
        {
            if (!Block.Entities.Any())
            {
                return new BoundingBox(Position, Position);
            }
            IEnumerable<Point3d> corners = Block.Entities.Select(entity => entity.GetBoundingBox())
                .SelectMany(box => new[] { box.MinPoint, box.MaxPoint })
                .Select(point => new Point3d(Position.X + (point.X - Block.BasePoint.X) * Scale, Position.Y + (point.Y - Block.BasePoint.Y) * Scale, Position.Z + (point.Z - Block.BasePoint.Z) * Scale))
                .Select(point => point.RotateBy(Rotation, Vector3d.ZAxis, Position));
            return BoundingBox.FromPoints(corners);
        }
    }
}
