/*
 * A drawing point whose transform moves only its position, and whose bounding box is built with
 * that single position as both of its corners.
 */
using Teigha.Geometry;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Ein Punktobjekt einer Zeichnung.
    /// </summary>
    public class CadPoint : CadGraphicObject
    {
        public CadPoint(Point3d position)
        {
            Position = position;
        }

        public Point3d Position { get; set; }

        public override void TransformBy(Matrix3d transform)
        {
            Position = Position.TransformBy(transform);
        }

        public override BoundingBox GetBoundingBox()
        {
            // Both corners are the same point, so the box has no extent; a point at (2,3,0) gives
            // a box from (2,3,0) to (2,3,0).
            return new BoundingBox(Position, Position);
        }
    }
}
