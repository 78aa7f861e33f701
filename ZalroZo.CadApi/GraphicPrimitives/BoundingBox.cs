using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Ein achsparalleler Quader, der Objekte einer Zeichnung umschließt.
    /// </summary>
    public class BoundingBox
    {
        public BoundingBox(Point3d minPoint, Point3d maxPoint)
        {
            MinPoint = new Point3d(Math.Min(minPoint.X, maxPoint.X), Math.Min(minPoint.Y, maxPoint.Y), Math.Min(minPoint.Z, maxPoint.Z));
            MaxPoint = new Point3d(Math.Max(minPoint.X, maxPoint.X), Math.Max(minPoint.Y, maxPoint.Y), Math.Max(minPoint.Z, maxPoint.Z));
        }

        public Point3d MinPoint { get; private set; }

        public Point3d MaxPoint { get; private set; }

        public double Left
        {
            get { return MinPoint.X; }
        }

        public double Right
        {
            get { return MaxPoint.X; }
        }

        public double Bottom
        {
            get { return MinPoint.Y; }
        }

        public double Top
        {
            get { return MaxPoint.Y; }
        }

        public double Width
        {
            get { return MaxPoint.X - MinPoint.X; }
        }

        public double Height
        {
            get { return MaxPoint.Y - MinPoint.Y; }
        }

        public Point3d Center
        {
            get { return new Point3d((MinPoint.X + MaxPoint.X) / 2, (MinPoint.Y + MaxPoint.Y) / 2, (MinPoint.Z + MaxPoint.Z) / 2); }
        }

        /// <summary>
        /// Der kleinste Quader um die angegebenen Punkte.
        /// </summary>
        public static BoundingBox FromPoints(IEnumerable<Point3d> points)
        {
            Point3d[] all = points.ToArray();
            return new BoundingBox(new Point3d(all.Min(p => p.X), all.Min(p => p.Y), all.Min(p => p.Z)),
                new Point3d(all.Max(p => p.X), all.Max(p => p.Y), all.Max(p => p.Z)));
        }

        /// <summary>
        /// Gibt an, ob der Punkt (in der XY-Ebene) im Quader liegt.
        /// </summary>
        public bool IsInBoundingBox(Point3d point)
        {
            return point.X >= MinPoint.X && point.X <= MaxPoint.X && point.Y >= MinPoint.Y && point.Y <= MaxPoint.Y;
        }
    }
}
