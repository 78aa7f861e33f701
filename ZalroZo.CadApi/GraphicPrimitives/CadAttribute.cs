/*
 * Block attribute holding a tag and a text with a position and a height; TransformBy moves the
 * position and scales the height by the length the matrix gives the X unit vector.
 */
using Teigha.Geometry;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Ein Attribut eines Blocks: ein Text unter einer Bezeichnung (Tag).
    /// </summary>
    public class CadAttribute : CadGraphicObject
    {
        public CadAttribute(string tag, string text)
        {
            Tag = tag;
            Text = text;
        }

        public string Tag { get; set; }

        public string Text { get; set; }

        public Point3d Position { get; set; }

        public double Height { get; set; }

        public override void TransformBy(Matrix3d transform)
        {
            Position = Position.TransformBy(transform);
            Height *= GetScale(transform);
        }

        public override BoundingBox GetBoundingBox()
        {
            // The width is the height times the character count, and a null text counts as empty:
            // height 0.5 and text "AB12" give a box 2 wide and 0.5 high.
            return new BoundingBox(Position, new Point3d(Position.X + Height * (Text ?? string.Empty).Length, Position.Y + Height, Position.Z));
        }
    }
}
