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
            set { MinPoint = new Point3d(value, MinPoint.Y, MinPoint.Z); }
        }

        public double Right
        {
            get { return MaxPoint.X; }
            set { MaxPoint = new Point3d(value, MaxPoint.Y, MaxPoint.Z); }
        }

        public double Bottom
        {
            get { return MinPoint.Y; }
            set { MinPoint = new Point3d(MinPoint.X, value, MinPoint.Z); }
        }

        public double Top
        {
            get { return MaxPoint.Y; }
            set { MaxPoint = new Point3d(MaxPoint.X, value, MaxPoint.Z); }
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

        #region Members the pipe-network plug-in calls

        /// <summary>
        /// Die vier Ecken des Quaders in der XY-Ebene (auf der Höhe seines Minimums), gegen den Uhrzeigersinn.
        /// </summary>
        public IEnumerable<Point3d> Corners
        {
            get
            {
                yield return new Point3d(Left, Bottom, MinPoint.Z);
                yield return new Point3d(Right, Bottom, MinPoint.Z);
                yield return new Point3d(Right, Top, MinPoint.Z);
                yield return new Point3d(Left, Top, MinPoint.Z);
            }
        }

        /// <summary>
        /// Die Punkte, in denen die Linie den Rand des Quaders (in der XY-Ebene) schneidet.
        /// </summary>
        public Point3d[] IntersectWith(CadLine line)
        {
            return GetEdgeIntersections(line.LineSegment).ToArray();
        }

        /// <summary>
        /// Gibt an, ob die Strecke den Rand des Quaders (in der XY-Ebene) schneidet.
        /// </summary>
        public bool HasIntersections(LineSegment3d lineSegment)
        {
            return GetEdgeIntersections(lineSegment).Any();
        }

        /// <summary>
        /// Gibt an, ob die Linie ganz oder teilweise im Quader liegt (ein Punkt innen oder ein Schnitt mit dem Rand).
        /// </summary>
        public bool IsInBoundingBox(CadLine line)
        {
            return IsInBoundingBox(line.LineSegment);
        }

        /// <summary>
        /// Gibt an, ob die Strecke ganz oder teilweise im Quader liegt (ein Punkt innen oder ein Schnitt mit dem Rand).
        /// </summary>
        public bool IsInBoundingBox(LineSegment3d lineSegment)
        {
            return IsInBoundingBox(lineSegment.StartPoint) || IsInBoundingBox(lineSegment.EndPoint) || HasIntersections(lineSegment);
        }

        /// <summary>
        /// Gibt an, ob der andere Quader ganz in diesem liegt.
        /// </summary>
        public bool Contains(BoundingBox other)
        {
            return other != null && IsInBoundingBox(other.MinPoint) && IsInBoundingBox(other.MaxPoint);
        }

        private IEnumerable<Point3d> GetEdgeIntersections(LineSegment3d lineSegment)
        {
            Point3d[] corners = Corners.ToArray();
            var points = new List<Point3d>();
            for (int i = 0; i < corners.Length; i++)
            {
                Point3d a = corners[i];
                Point3d b = corners[(i + 1) % corners.Length];
                double dx = lineSegment.EndPoint.X - lineSegment.StartPoint.X, dy = lineSegment.EndPoint.Y - lineSegment.StartPoint.Y;
                double ex = b.X - a.X, ey = b.Y - a.Y;
                double denominator = dx * ey - dy * ex;
                if (Math.Abs(denominator) < 1e-12)
                {
                    continue;
                }
                double t = ((a.X - lineSegment.StartPoint.X) * ey - (a.Y - lineSegment.StartPoint.Y) * ex) / denominator;
                double u = ((a.X - lineSegment.StartPoint.X) * dy - (a.Y - lineSegment.StartPoint.Y) * dx) / denominator;
                if (t >= 0 && t <= 1 && u >= 0 && u <= 1)
                {
                    Point3d point = lineSegment.StartPoint + (lineSegment.EndPoint - lineSegment.StartPoint) * t;
                    if (!points.Any(p => p.IsEqualTo(point)))
                    {
                        points.Add(point);
                    }
                }
            }
            return points;
        }

        #endregion

        #region Members the labelling plug-in calls

        /// <summary>
        /// Ein leerer Quader im Ursprung; seine Seiten werden danach gesetzt.
        /// </summary>
        public BoundingBox()
            : this(Point3d.Origin, Point3d.Origin)
        {
        }

        /// <summary>
        /// Ein leerer Quader (im Ursprung, ohne Ausdehnung).
        /// </summary>
        public static BoundingBox Empty
        {
            get { return new BoundingBox(); }
        }

        /// <summary>
        /// Die obere rechte Ecke in der XY-Ebene.
        /// </summary>
        public Point3d HighPoint
        {
            get { return new Point3d(Right, Top, MinPoint.Z); }
        }

        /// <summary>
        /// Die untere linke Ecke in der XY-Ebene.
        /// </summary>
        public Point3d LowPoint
        {
            get { return new Point3d(Left, Bottom, MinPoint.Z); }
        }

        /// <summary>
        /// Der Hauptpunkt des Quaders in der XY-Ebene: seine Mitte auf der Höhe 0.
        /// </summary>
        public Point3d PrimaryPointInXYPlane
        {
            get { return new Point3d(Center.X, Center.Y, 0); }
        }

        /// <summary>
        /// Der größte Durchmesser: die Länge der Diagonale in der XY-Ebene.
        /// </summary>
        public double Greatdiameter()
        {
            return Math.Sqrt(Width * Width + Height * Height);
        }

        /// <summary>
        /// Die vier Kanten des Quaders in der XY-Ebene, gegen den Uhrzeigersinn.
        /// </summary>
        public IEnumerable<BoundingBoxKante> Kanten
        {
            get
            {
                Point3d[] corners = Corners.ToArray();
                return corners.Select((corner, i) => new BoundingBoxKante(corner, corners[(i + 1) % corners.Length])).ToList();
            }
        }

        #endregion
    }
}
