using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using ZalroZo.CadApi.DocumentHandling;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Eine Polylinie durch ihre Punkte, offen oder geschlossen.
    /// </summary>
    public class CadPolyLine : CadGraphicObject
    {
        public CadPolyLine(IEnumerable<Point3d> points)
        {
            Points = new List<Point3d>(points);
        }

        public List<Point3d> Points { get; private set; }

        public bool IsClosed { get; set; }

        public override void TransformBy(Matrix3d transform)
        {
            Points = Points.Select(point => point.TransformBy(transform)).ToList();
        }

        public override BoundingBox GetBoundingBox()
        {
            return BoundingBox.FromPoints(Points);
        }

        #region Members the pipe-network plug-in calls

        /// <summary>
        /// Legt eine Polylinie durch die Punkte in der Zeichnung an (sie wird ihr noch nicht hinzugefügt).
        /// </summary>
        public CadPolyLine(CadDocument cadDocument, Point3d[] points)
            : this(points)
        {
            CadDocument = cadDocument;
        }

        /// <summary>
        /// Legt eine Polylinie durch die Punkte an; Bögen und Breiten der Segmente werden nicht dargestellt.
        /// </summary>
        public CadPolyLine(IEnumerable<Point3d> points, double[] bulges, double[] widths)
            : this(points)
        {
        }

        /// <summary>
        /// Der erste Punkt der Polylinie.
        /// </summary>
        public Point3d StartPoint
        {
            get { return Points.First(); }
        }

        /// <summary>
        /// Der letzte Punkt der Polylinie.
        /// </summary>
        public Point3d EndPoint
        {
            get { return Points.Last(); }
        }

        /// <summary>
        /// Die Strecke vom ersten zum letzten Punkt.
        /// </summary>
        public LineSegment3d Polyline
        {
            get { return new LineSegment3d(StartPoint, EndPoint); }
        }

        /// <summary>
        /// Gibt an, ob die Polylinie in eine Leitung umgewandelt werden kann (sie ist offen und hat eine Länge).
        /// </summary>
        public bool IsConvertable
        {
            get { return !IsClosed && Points.Count > 1 && !StartPoint.IsEqualTo(EndPoint); }
        }

        /// <summary>
        /// Die Blockreferenz, zu deren Block die Polylinie gehört, <c>null</c>, wenn sie im Modellbereich liegt.
        /// </summary>
        public CadBlockReference Parent { get; set; }

        /// <summary>
        /// Der Schwerpunkt der Eckpunkte der (geschlossenen) Fläche.
        /// </summary>
        public Point3d ClosedAreaCenter
        {
            get { return new Point3d(Points.Average(p => p.X), Points.Average(p => p.Y), Points.Average(p => p.Z)); }
        }

        #endregion
    }
}
