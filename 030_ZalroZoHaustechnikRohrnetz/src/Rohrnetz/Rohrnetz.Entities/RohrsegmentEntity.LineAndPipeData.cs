using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Teigha.Geometry;
using ZalroZo.CadApi.Authoring;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel;

namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
    public partial class RohrsegmentEntity
    {
        #region Linie

        private CadLine _cadLine;

        /// <summary>
        /// Das Rohr wird von der Linie dargestellt: sie trägt seine Fachdaten, und das Rohr liegt auf ihrem Layer (und in
        /// ihrer Zeichnung, wenn sie in einer liegt).
        /// </summary>
        internal void AttachCadLine(CadLine cadLine)
        {
            // Kept as a fallback: RohrsegmentCad uses this field only when UnderlyingCadObject is
            // not a CadLine.
            _cadLine = cadLine;
            // The line now carries this Rohr's metadata. If the same line is attached to a second
            // Rohr, it points to the later one.
            cadLine.AssignedEntityMetadataProvider = new EntityMetadata(this);
            // Layer, document and handle are taken from the line, overwriting any earlier values.
            LayerID = cadLine.LayerID;
            CadDocument = cadLine.CadDocument;
            Handle = cadLine.Handle;
        }

        /// <summary>
        /// Die Linie des Rohrs in der Zeichnung, <c>null</c>, wenn es keine hat. Die Aufrufer behandeln sie als Linie und
        /// lesen und setzen über ihre Fachdaten die Anschlüsse des Rohrs; diese Daten sind die der Linie, nicht das Rohr
        /// selbst, darum wird das Objekt erst zur Laufzeit gebunden.
        /// </summary>
        [Browsable(false)]
        public dynamic CadObject
        {
            get { return RohrsegmentCad; }
        }

        /// <summary>
        /// Die Linie des Rohrs.
        /// </summary>
        [Browsable(false)]
        public CadLine RohrsegmentCad
        {
            // UnderlyingCadObject wins when it is a line. If neither it nor an attached line
            // exists, the result is null.
            get { return UnderlyingCadObject as CadLine ?? _cadLine; }
        }

        [Browsable(false)]
        public Point3d StartPoint
        {
            // Requires a line: StartPoint, EndPoint, Start, Ende and LineSegment dereference
            // RohrsegmentCad and throw NullReferenceException when it is null.
            get { return RohrsegmentCad.StartPoint; }
        }

        [Browsable(false)]
        public Point3d EndPoint
        {
            get { return RohrsegmentCad.EndPoint; }
        }

        /// <summary>
        /// Gibt an, ob die Leitung umgewandelt werden kann: sie hat eine Linie mit einer Länge.
        /// </summary>
        [Browsable(false)]
        public bool IsConvertable
        {
            // A zero-length line, with identical start and end points, is not convertible.
            get { return RohrsegmentCad != null && RohrsegmentCad.StartPoint != RohrsegmentCad.EndPoint; }
        }

        [Browsable(false)]
        public override Point3d Start
        {
            get { return StartPoint; }
        }

        [Browsable(false)]
        public override Point3d Ende
        {
            get { return EndPoint; }
        }

        /// <summary>
        /// Die Strecke des Rohrs.
        /// </summary>
        [Browsable(false)]
        public LineSegment3d LineSegment
        {
            get { return RohrsegmentCad.LineSegment; }
        }

        /// <summary>
        /// Die Teilstrecken des Rohrs: ein Rohr aus einer Linie hat eine.
        /// </summary>
        [Browsable(false)]
        public IEnumerable<LineSegment3d> SubSegmentes
        {
            // This is an iterator, so LineSegment is read when the sequence is enumerated, not
            // when the property is read.
            get { yield return LineSegment; }
        }

        /// <summary>
        /// Der Layer, auf dem die Leitungen liegen müssen, die an das Rohr angeschlossen werden: sein eigener.
        /// </summary>
        [Browsable(false)]
        public string INeedLayerID
        {
            get { return LayerID; }
        }

        /// <summary>
        /// Der Punkt des Rohrs, der dem Punkt am nächsten liegt (der Lotfußpunkt, an den Enden begrenzt).
        /// </summary>
        public Point3d GetClosestPoint(Point3d point)
        {
            return LineSegment.GetClosestPointTo(point);
        }

        /// <summary>
        /// Eine Kopie der erweiterten Daten der Linie des Rohrs, die auf eine andere Linie übertragen werden kann.
        /// </summary>
        public IEnumerable<TalrovelCadXData> CloneExtendedData(CadDocument cadDocument)
        {
            // ToList creates the clones now, against the given document, rather than on later
            // enumeration.
            return RohrsegmentCad.GetExtensionDictionaryWithCloneableObjects(cadDocument).ToList();
        }

        #endregion

        #region Rohrnetzdaten

        /// <summary>
        /// Gibt an, ob das Rohr die Anschlussleitung eines Bauteils ist.
        /// </summary>
        [Browsable(false)]
        public bool IstAnschlussleitung { get; set; }

        /// <summary>
        /// Der Knotenpunkt (mit seiner Teilstrecke) am Anfang des Rohrs.
        /// </summary>
        [Browsable(false)]
        public KnotenpunktEntity StartKnotenpunktEntity { get; set; }

        /// <summary>
        /// Der Knotenpunkt (mit seiner Teilstrecke) am Ende des Rohrs.
        /// </summary>
        [Browsable(false)]
        public KnotenpunktEntity EndKnotenpunktEntity { get; set; }

        /// <summary>
        /// Die Nennweite des Rohrs: die berechnete und die vom Kunden festgelegte.
        /// </summary>
        [Browsable(false)]
        public NennweiteEntity NennweiteEntity { get; set; } = new NennweiteEntity();

        /// <summary>
        /// Die Darstellung des Rohrs nach der Berechnung (z.B. verengt).
        /// </summary>
        [Browsable(false)]
        public RohrsegmentGraphicRepresentation RohrsegmentGraphicRepresentation
        {
            // A new wrapper is built on every read.
            get { return new RohrsegmentGraphicRepresentation(RohrsegmentCad); }
        }

        /// <summary>
        /// Die Darstellungen der Teilstrecken des Rohrs (die Punkte der Hydraulikdaten).
        /// </summary>
        [Browsable(false)]
        public GraphRepresentationRepository SectionsGraphRepresentationRepository { get; } = new GraphRepresentationRepository();

        /// <summary>
        /// Die Höhe des Rohrs (Z am Anfang).
        /// </summary>
        [Browsable(false)]
        public double Hoehe
        {
            get { return RohrsegmentCad == null ? 0 : RohrsegmentCad.StartPoint.Z; }
        }

        /// <summary>
        /// Die Länge des Rohrs (gesetzt die berechnete Länge, sonst die Länge seiner Linie).
        /// </summary>
        [Browsable(false)]
        public double Laenge
        {
            // A set length wins even when it is 0; only an unset value falls back to the line
            // length. Once set, it cannot return to the unset state.
            get { return _laenge ?? (RohrsegmentCad == null ? 0 : RohrsegmentCad.LineSegment.LineLength); }
            set { _laenge = value; }
        }

        private double? _laenge;

        /// <summary>
        /// Die Lage des Rohrs (Y am Anfang).
        /// </summary>
        [Browsable(false)]
        public double Lage
        {
            get { return RohrsegmentCad == null ? 0 : RohrsegmentCad.StartPoint.Y; }
        }

        /// <summary>
        /// Der letzte Stützpunkt des Rohrs (sein Endpunkt), <c>null</c>, wenn es keine Linie hat.
        /// </summary>
        public Point3d? LetzterStuetzpunkt(CadTransactionHelper.BlockTransactionType transactionType)
        {
            return RohrsegmentCad == null ? (Point3d?)null : RohrsegmentCad.EndPoint;
        }

        /// <summary>
        /// Das Rohr der Linie mit der Id in der Zeichnung mit der Id, <c>null</c>, wenn es keine solche Linie gibt.
        /// </summary>
        public static RohrsegmentEntity Create(string parentComputerFileId, string id, CadTransactionHelper.BlockTransactionType transactionType)
        {
            CadDocument cadDocument = ZalroZoPlugin.Instance.ActiveDocument;
            // Only the active document is searched. If there is no active document or the file id
            // differs, the result is null. Guid.ToString() gives the lowercase hyphenated form,
            // and the string comparison is case-sensitive.
            var line = cadDocument == null || cadDocument.Guid.ToString() != parentComputerFileId ? null : cadDocument.ModelSpace.GetEntity<CadLine>(id);
            // A line that produces another entity type yields null through the as-cast.
            return line == null ? null : StudioCadUtilities.CreateEntityFromCad(line) as RohrsegmentEntity;
        }

        /// <summary>
        /// Verbindet das Rohr an seinem letzten Stützpunkt mit einer Fase (einer Linie auf seinem Layer) zum Stützpunkt.
        /// </summary>
        public static void FaseVerbindeStuetzpunkte(RohrsegmentEntity rohr, Point3d stuetzpunkt)
        {
            Point3d? letzterStuetzpunkt = rohr.LetzterStuetzpunkt(CadTransactionHelper.BlockTransactionType.Current);
            // Nothing is drawn when there is no end point, no document, or the points coincide
            // within the tolerance of IsEqualTo.
            if (letzterStuetzpunkt == null || rohr.CadDocument == null || letzterStuetzpunkt.Value.IsEqualTo(stuetzpunkt))
                return;

            // The new line is a plain CadLine on the Rohr's layer; no Rohr entity is attached to
            // it.
            rohr.CadDocument.ModelSpace.AddGraphicObject(new CadLine(rohr.LayerID, letzterStuetzpunkt.Value, stuetzpunkt));
        }

        #endregion

        #region Modell des Talrovel-CAD

        public RohrsegmentEntity()
        {
        }

        /// <summary>
        /// Ein Rohr, das die Linie darstellt, mit seiner Id im Modell, im Gebäude und auf dem logischen Layer.
        /// </summary>
        public RohrsegmentEntity(CadLine cadLine, string elementId, string gebaeudeId, string logicalLayerId)
        {
            // Attach first: it sets LayerID from the line, which logicalLayerId then overrides. A
            // null or empty logicalLayerId keeps the line's layer.
            AttachCadLine(cadLine);
            ID = elementId;
            GebaeudeId = gebaeudeId;
            if (!string.IsNullOrEmpty(logicalLayerId))
                LayerID = logicalLayerId;
        }

        /// <summary>
        /// Die Id des Gebäudes, in dem das Rohr liegt.
        /// </summary>
        [Browsable(false)]
        public string GebaeudeId { get; set; }

        /// <summary>
        /// Der Handle der Linie des Rohrs als Text.
        /// </summary>
        [Browsable(false)]
        public string CadLineHandle
        {
            // Null when there is no line or the line has no handle.
            get { return RohrsegmentCad == null || RohrsegmentCad.Handle == null ? null : RohrsegmentCad.Handle.Value; }
        }

        /// <summary>
        /// Die Kennung des Anfangspunkts des Rohrs (der Handle seiner Linie mit ".Start").
        /// </summary>
        [Browsable(false)]
        public string StartPointHandle
        {
            // With a null handle, string concatenation gives just ".Start".
            get { return CadLineHandle + ".Start"; }
        }

        /// <summary>
        /// Die Kennung des Endpunkts des Rohrs (der Handle seiner Linie mit ".Ende").
        /// </summary>
        [Browsable(false)]
        public string EndPointHandle
        {
            get { return CadLineHandle + ".Ende"; }
        }

        /// <summary>
        /// Die Länge des Rohrs in der Ebene (ohne den Höhenunterschied).
        /// </summary>
        public double GetArc()
        {
            // Z is dropped; e.g. (0,0,0) to (3,4,5) gives 5.
            return RohrsegmentCad == null ? 0 : new Point3d(StartPoint.X, StartPoint.Y, 0).DistanceTo(new Point3d(EndPoint.X, EndPoint.Y, 0));
        }

        /// <summary>
        /// Der Höhenunterschied zwischen Anfang und Ende des Rohrs.
        /// </summary>
        public double GetHeight()
        {
            // Absolute, so a rising and a falling Rohr give the same value; e.g. Z 5 to 2 gives 3.
            return RohrsegmentCad == null ? 0 : System.Math.Abs(EndPoint.Z - StartPoint.Z);
        }

        /// <summary>
        /// Das Gefälle des Rohrs (Anteil des Höhenunterschieds, der zur Länge zählt).
        /// </summary>
        [Category("Technische Daten")]
        public double Gefaelle { get; set; }

        /// <summary>
        /// Die Menge (Datensätze je 100 m).
        /// </summary>
        [Category("Technische Daten")]
        public int Menge { get; set; }

        /// <summary>
        /// Die Baulänge des Rohrs in Metern.
        /// </summary>
        [Category("Technische Daten")]
        public double Baulaenge { get; set; }

        /// <summary>
        /// Die Position des Rohrs in der Stückliste.
        /// </summary>
        [Category("Technische Daten")]
        public int Position { get; set; }

        /// <summary>
        /// Die Nummer der Teilstrecke, zu der das Rohr gehört.
        /// </summary>
        [Category("Technische Daten")]
        public int Teilstreckennummer { get; set; }

        /// <summary>
        /// Der Bemessungsstrom des Rohrs.
        /// </summary>
        [Category("Technische Daten")]
        public double Bemessungsstrom { get; set; }

        /// <summary>
        /// Die Id des Anschlusses, an dem das Rohr zuletzt verbunden wurde.
        /// </summary>
        [Browsable(false)]
        public int Verbindungspunkte { get; set; }

        /// <summary>
        /// Die Metadaten des Rohrs im Modell (Name und Wert).
        /// </summary>
        [Browsable(false)]
        public IDictionary<string, string> Metadata { get; } = new Dictionary<string, string>();

        #endregion
    }
}
