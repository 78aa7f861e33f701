using System;
using System.Collections.Generic;
using Teigha.Geometry;
using ZalroZo.CadApi.DocumentHandling;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Eine Linie von <see cref="StartPoint"/> nach <see cref="EndPoint"/>.
    /// </summary>
    public class CadLine : CadGraphicObject
    {
        public CadLine(Point3d startPoint, Point3d endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public CadLine(string layerId, Point3d startPoint, Point3d endPoint)
            : this(startPoint, endPoint)
        {
            LayerID = layerId;
        }

        public Point3d StartPoint { get; set; }

        public Point3d EndPoint { get; set; }

        /// <summary>
        /// Die Linie als Geometrie.
        /// </summary>
        public LineSegment3d LineSegment
        {
            get { return new LineSegment3d(StartPoint, EndPoint); }
            set
            {
                StartPoint = value.StartPoint;
                EndPoint = value.EndPoint;
            }
        }

        public override BoundingBox GetBoundingBox()
        {
            return BoundingBox.FromPoints(new[] { StartPoint, EndPoint });
        }

        #region Members the pipe-network plug-in calls

        /// <summary>
        /// Der Klassenname der Linie im CAD-Kern.
        /// </summary>
        public const string ClassName = "Line";

        /// <summary>
        /// Die Linienstärke in mm, bis zu der geänderte Linienstärken nicht beachtet werden (beim Auftrennen von Linien der
        /// Abstand, in dem Punkte als auf der Linie liegend gelten).
        /// </summary>
        public const double IgnoreModifiedLineThicknessInMM = 1;

        /// <summary>
        /// Legt eine Linie durch die ersten beiden Punkte in der Zeichnung an (sie wird ihr noch nicht hinzugefügt).
        /// </summary>
        public CadLine(CadDocument cadDocument, Point3d[] points)
            : this(points[0], points[1])
        {
            CadDocument = cadDocument;
        }

        /// <summary>
        /// Die Richtung der Linie vom Start- zum Endpunkt.
        /// </summary>
        public Vector3d DirectionTo
        {
            get { return StartPoint.GetVectorTo(EndPoint); }
        }

        /// <summary>
        /// Der Mittelpunkt der Linie.
        /// </summary>
        public Point3d MidPoint
        {
            get { return LineSegment.InteriorPoint3d; }
        }

        /// <summary>
        /// Die Stützpunkte am Anfang der Linie.
        /// </summary>
        public IEnumerable<Point3d> StartVertices
        {
            get { yield return StartPoint; }
        }

        /// <summary>
        /// Die Stützpunkte am Ende der Linie.
        /// </summary>
        public IEnumerable<Point3d> EndVertices
        {
            get { yield return EndPoint; }
        }

        /// <summary>
        /// Die Höhe (Z) der Linie; eine neue Höhe verschiebt beide Punkte.
        /// </summary>
        public double Elevation
        {
            get { return StartPoint.Z; }
            set
            {
                StartPoint = new Point3d(StartPoint.X, StartPoint.Y, value);
                EndPoint = new Point3d(EndPoint.X, EndPoint.Y, value);
            }
        }

        /// <summary>
        /// Setzt die Linie auf die ersten beiden Punkte in der XY-Ebene (Höhe 0).
        /// </summary>
        public Point2d[] Points
        {
            set
            {
                StartPoint = new Point3d(value[0].X, value[0].Y, 0);
                EndPoint = new Point3d(value[1].X, value[1].Y, 0);
            }
        }

        /// <summary>
        /// Die Nummern der Linie im CAD-Kern und in seinen Nachrichten; 0 für eine neue Linie.
        /// </summary>
        public int Id { get; set; }

        public int MessageId { get; set; }

        public int DocumentId { get; set; }

        /// <summary>
        /// Der Anschluss, der die Linie an ihrem Ende abschließt.
        /// </summary>
        public object ClosingConnection { get; set; }

        /// <summary>
        /// Gibt an, ob die Linie (in der XY-Ebene) parallel zur anderen verläuft.
        /// </summary>
        public bool IsParallel(CadLine other)
        {
            Vector3d direction = DirectionTo;
            Vector3d otherDirection = other.DirectionTo;
            return Math.Abs(direction.X * otherDirection.Y - direction.Y * otherDirection.X) <= 1e-9 * direction.Length * otherDirection.Length;
        }

        /// <summary>
        /// Gibt an, ob die Linie auf derselben Geraden liegt wie die andere.
        /// </summary>
        public bool IsCollinear(CadLine other)
        {
            return IsParallel(other) && new CadLine(StartPoint, other.StartPoint.IsEqualTo(StartPoint) ? other.EndPoint : other.StartPoint).IsParallel(this);
        }

        /// <summary>
        /// Der Winkel zwischen der Linie und der Strecke.
        /// </summary>
        public double GetAngleTo(LineSegment3d lineSegment)
        {
            return DirectionTo.GetAngleTo(lineSegment.StartPoint.GetVectorTo(lineSegment.EndPoint));
        }

        /// <summary>
        /// Transformiert die Linie.
        /// </summary>
        public override void TransformBy(Matrix3d transform)
        {
            StartPoint = StartPoint.TransformBy(transform);
            EndPoint = EndPoint.TransformBy(transform);
        }

        /// <summary>
        /// Eine Kopie der Linie mit Layer, Farbe, Linientyp, Linienstärke, erweiterten Daten und Fachdaten, in keiner Zeichnung.
        /// </summary>
        public object Clone()
        {
            return CopyGraphicPropertiesTo(new CadLine(StartPoint, EndPoint));
        }

        /// <summary>
        /// Fügt eine Kopie der Linie der Zeichnung hinzu.
        /// </summary>
        public CadGraphicObject Create(CadDocument cadDocument)
        {
            var copy = (CadLine)Clone();
            cadDocument.ModelSpace.AddGraphicObject(copy);
            return copy;
        }

        #endregion

        #region Members of the pipe-construction commands

        /// <summary>
        /// Die Id der Linie im Objektmodell: ihr Handle.
        /// </summary>
        public string ID
        {
            get { return Handle == null ? null : Handle.Value; }
        }

        /// <summary>
        /// Die Id der Datei (der Zeichnung), zu der die Linie gehört.
        /// </summary>
        public string ParentComputerFileId
        {
            get { return CadDocument == null ? null : CadDocument.Guid.ToString(); }
        }

        /// <summary>
        /// Die Koordinaten der Linie (ihre Stützpunkte).
        /// </summary>
        public CadLineCoordinates Koordinaten
        {
            get { return new CadLineCoordinates(this); }
        }

        /// <summary>
        /// Die Geometrie, zu der die Linie gehört: ihre Kanten (bei einer Linie die Linie selbst).
        /// </summary>
        public CadGeometryCompound ParentGeometryCompound
        {
            get { return new CadGeometryCompound(this); }
        }

        /// <summary>
        /// Entfernt die Linie aus ihrer Zeichnung.
        /// </summary>
        public void RemoveAndMarkForRemove()
        {
            Erase();
        }

        #endregion
    }
}
