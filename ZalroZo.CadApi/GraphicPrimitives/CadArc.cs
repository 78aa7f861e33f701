/*
 * Holds an arc as center, radius and counterclockwise start and end angles. TransformBy moves the
 * center, scales the radius, and rebuilds both angles from the transformed start direction while
 * keeping the sweep. GetBoundingBox covers the full circle.
 */
using System;
using Teigha.Geometry;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Ein Kreisbogen um <see cref="Center"/> vom Start- zum Endwinkel (Bogenmaß, gegen den Uhrzeigersinn).
    /// </summary>
    public class CadArc : CadGraphicObject
    {
        public CadArc(Point3d center, double radius, double startAngle, double endAngle)
        {
            Center = center;
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        public Point3d Center { get; set; }

        public double Radius { get; set; }

        public double StartAngle { get; set; }

        public double EndAngle { get; set; }

        public override void TransformBy(Matrix3d transform)
        {
            Center = Center.TransformBy(transform);
            Radius *= GetScale(transform);
            var startDir = new Vector3d(Math.Cos(StartAngle), Math.Sin(StartAngle), 0).TransformBy(transform);
            var xAxis = Vector3d.XAxis.TransformBy(transform);
            var yAxis = Vector3d.YAxis.TransformBy(transform);
            var sweep = EndAngle - StartAngle;
            var angle = Math.Atan2(startDir.Y, startDir.X);
            // A negative 2D determinant of the transformed axes means a mirroring. The start
            // direction then becomes the end. For example, x→-x with start 0 and end π/2 gives
            // angle π and sweep π/2, so the arc runs from π/2 to π.
            if (xAxis.X * yAxis.Y - xAxis.Y * yAxis.X < 0)
            {
                EndAngle = angle;
                StartAngle = angle - sweep;
            }
            else
            {
                StartAngle = angle;
                EndAngle = angle + sweep;
            }
        }

        public override BoundingBox GetBoundingBox()
        {
            // This box covers the whole circle at the center's Z, not only the swept part.
            return new BoundingBox(new Point3d(Center.X - Radius, Center.Y - Radius, Center.Z), new Point3d(Center.X + Radius, Center.Y + Radius, Center.Z));
        }
    }
}
