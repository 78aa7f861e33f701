// Stand-in for Teigha.Geometry.LineSegment3d (ODA Teigha .NET, not served by any registry): a bounded straight line
// between two points with the members the CAD parts call, computed for real. LineLength, Angle and InteriorPoint3d
// are the names the callers use (Teigha itself offers Length and MidPoint). The stand-in has no Entity3d/Curve3d base
// classes: Clone returns object and TranslateBy the moved segment itself.
using System;

namespace Teigha.Geometry
{
    /// <summary>
    /// The straight line from <see cref="StartPoint"/> to <see cref="EndPoint"/>.
    /// </summary>
    public class LineSegment3d
    {
        public LineSegment3d(Point3d point1, Point3d point2)
        {
            StartPoint = point1;
            EndPoint = point2;
        }

        /// <summary>
        /// The segment from <paramref name="point"/> to <paramref name="point"/> + <paramref name="vector"/>.
        /// </summary>
        public LineSegment3d(Point3d point, Vector3d vector)
            : this(point, point + vector)
        {
        }

        public Point3d StartPoint { get; private set; }

        public Point3d EndPoint { get; private set; }

        /// <summary>
        /// The distance from the start to the end point.
        /// </summary>
        public double LineLength
        {
            get { return StartPoint.DistanceTo(EndPoint); }
        }

        /// <summary>
        /// The direction of the segment seen from above: the angle from the X axis to its projection into the XY
        /// plane, counter-clockwise, from 0 to less than 2π (0 for a segment without extent in that plane).
        /// </summary>
        public double Angle
        {
            get
            {
                double angle = Math.Atan2(EndPoint.Y - StartPoint.Y, EndPoint.X - StartPoint.X);
                return angle < 0.0 ? angle + 2.0 * Math.PI : angle;
            }
        }

        /// <summary>
        /// A point inside the segment: its middle.
        /// </summary>
        public Point3d InteriorPoint3d
        {
            get { return StartPoint + (EndPoint - StartPoint) * 0.5; }
        }

        /// <summary>
        /// Whether both segments cover the same points (within the point tolerance), in either direction.
        /// </summary>
        public bool IsEqualTo(LineSegment3d entity)
        {
            return entity != null
                && (StartPoint.IsEqualTo(entity.StartPoint) && EndPoint.IsEqualTo(entity.EndPoint)
                    || StartPoint.IsEqualTo(entity.EndPoint) && EndPoint.IsEqualTo(entity.StartPoint));
        }

        public object Clone()
        {
            return new LineSegment3d(StartPoint, EndPoint);
        }

        /// <summary>
        /// Moves this segment by the vector and returns it.
        /// </summary>
        public LineSegment3d TranslateBy(Vector3d translateVec)
        {
            StartPoint = StartPoint + translateVec;
            EndPoint = EndPoint + translateVec;
            return this;
        }
    }
}
