using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.Services.SweepLine;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules
{
    /// <summary>
    /// Sucht mit einer Sweep-Line die Punkte, an denen sich Linien einer Zeichnung schneiden oder berühren: die Linien
    /// werden von links nach rechts abgelaufen, und jede Linie wird nur mit den Linien verglichen, deren X-Bereich ihren
    /// überdeckt.
    /// </summary>
    public class IntersectionSweepLine : SweepLineAlgorithm<IntersectionSweepLine.LinienEreignis>
    {
        private readonly List<LinienSchnitt> _connections = new List<LinienSchnitt>();

        /// <summary>
        /// Die Schnitte der Linien mit den Handles in der aktiven Zeichnung.
        /// </summary>
        public IntersectionSweepLine(IEnumerable<string> lineHandles)
            : this(TalrovelCadProvider.ActiveDocument, lineHandles)
        {
        }

        /// <summary>
        /// Die Schnitte der Linien mit den Handles in der Zeichnung.
        /// </summary>
        public IntersectionSweepLine(CadDocument cadDocument, IEnumerable<string> lineHandles)
        {
            if (cadDocument != null)
            {
                foreach (CadLine line in lineHandles.Where(h => h != null).Select(h => cadDocument.ModelSpace.GetEntity<CadLine>(h)).Where(l => l != null))
                {
                    AddItems(new LinienEreignis(this, line, line.StartPoint), new LinienEreignis(this, line, line.EndPoint));
                }
            }
            Execute();
        }

        /// <summary>
        /// Die gefundenen Schnitte: je zwei Linien und ihr Schnittpunkt.
        /// </summary>
        public IEnumerable<LinienSchnitt> Connections
        {
            get { return _connections; }
        }

        /// <summary>
        /// Ein Ende einer Linie als Ereignis der Sweep-Line.
        /// </summary>
        public class LinienEreignis : SweepLineItem
        {
            private readonly IntersectionSweepLine _sweepLine;

            public LinienEreignis(IntersectionSweepLine sweepLine, CadLine line, Point3d position)
            {
                _sweepLine = sweepLine;
                Line = line;
                Position = position;
            }

            public CadLine Line { get; private set; }

            /// <summary>
            /// Der Anfang einer Linie wird mit jeder Linie verglichen, die die Sweep-Line an dieser Stelle schneidet.
            /// </summary>
            public override void ProcessItem(SweepLineItem item)
            {
                var other = item as LinienEreignis;
                if (!IsStartItem || other == null || ReferenceEquals(other.Line, Line))
                {
                    return;
                }

                Point3d? punkt = other.Line.LineSegment.GetIntersectionPoint(Line.LineSegment);
                if (punkt.HasValue)
                {
                    _sweepLine._connections.Add(new LinienSchnitt(other.Line, Line, punkt.Value));
                }
            }
        }
    }

    /// <summary>
    /// Der Schnitt zweier Linien: die Linien und ihr Schnittpunkt.
    /// </summary>
    public class LinienSchnitt
    {
        public LinienSchnitt(CadLine line1, CadLine line2, Point3d point)
        {
            Line1 = line1;
            Line2 = line2;
            Point = point;
        }

        public CadLine Line1 { get; private set; }

        public CadLine Line2 { get; private set; }

        public Point3d Point { get; private set; }

        /// <summary>
        /// Gibt an, ob sich die Linien kreuzen: der Punkt ist keines ihrer Enden.
        /// </summary>
        public bool IsCrossing(double tolerance)
        {
            return new[] { Line1, Line2 }.All(l => l.StartPoint.DistanceTo(Point) > tolerance && l.EndPoint.DistanceTo(Point) > tolerance);
        }
    }
}
