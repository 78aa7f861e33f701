using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Teigha.Geometry;
using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.Rohrnetz.Services;

namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
    public partial class RohrnetzEntity
    {
        #region Symbol und Anschlüsse

        /// <summary>
        /// Ein Bauteil ist ein Objekt mit Symbol.
        /// </summary>
        [Browsable(false)]
        public override bool IsRohrnetzSymbolEntity
        {
            get { return true; }
        }

        /// <summary>
        /// Die Zahl der Anschlüsse, die das Symbol des Bauteils hat (aus der Symbolbibliothek).
        /// </summary>
        [Browsable(false)]
        public int ConnectionCount { get; set; }

        /// <summary>
        /// Das Symbol des Bauteils in der Bauteilbibliothek (für die Übergabe an die Rohrnetzberechnung).
        /// </summary>
        [Browsable(false)]
        public BauKomponentenSymbol BauKomponentenSymbol { get; set; }

        /// <summary>
        /// Die Darstellung des Bauteils im Talrovel-CAD (die Datei seines Symbols).
        /// </summary>
        [Browsable(false)]
        public RohrnetzCad RohrnetzCad { get; set; }

        /// <summary>
        /// Die Messungen des Bauteils im Modell (Anfangs- und Endpunkt je Messung).
        /// </summary>
        [Browsable(false)]
        public List<Tuple<Point3d, Point3d>> Measurements { get; } = new List<Tuple<Point3d, Point3d>>();

        #endregion

        #region Lage

        /// <summary>
        /// Gibt an, ob das Bauteil in der Messebene liegt (dann wird es nicht als Rohrnetzbauteil geprüft).
        /// </summary>
        [Browsable(false)]
        public bool IsInMessenebene { get; set; }

        /// <summary>
        /// Gibt an, ob das Bauteil auf der Planungsgrenze liegt (dann wird es nicht als Rohrnetzbauteil geprüft).
        /// </summary>
        [Browsable(false)]
        public bool IsInPlanungsgrenze { get; set; }

        /// <summary>
        /// Gibt an, ob das Bauteil eine Luft-Armaturen-Kombination (LuL) ist.
        /// </summary>
        [Browsable(false)]
        public bool IsLuftArmaturenKombination { get; set; }

        /// <summary>
        /// Der Strang, zu dem das Bauteil gehört.
        /// </summary>
        [Category("Technische Daten")]
        [TechnicalDataSerialization("Strang")]
        public string StrangId { get; set; }

        /// <summary>
        /// Die Position des Bauteils (der Einfügepunkt seiner Blockreferenz) als Vektor vom Ursprung.
        /// </summary>
        [Browsable(false)]
        public Vector3d Position
        {
            get
            {
                var blockReference = UnderlyingCadObject as CadBlockReference;
                // Objects not drawn as a block reference report the zero vector.
                return blockReference == null ? new Vector3d() : blockReference.Position.GetAsVector();
            }
        }

        /// <summary>
        /// Die Drehung des Bauteils in Grad.
        /// </summary>
        [Browsable(false)]
        public double RotationAngle
        {
            get
            {
                var blockReference = UnderlyingCadObject as CadBlockReference;
                // The block rotation is in radians; for example π/2 gives 90. Without a block
                // reference the angle is 0.
                return blockReference == null ? 0 : blockReference.Rotation * 180 / Math.PI;
            }
        }

        /// <summary>
        /// Die Breite des Bauteils in cm (die Ausdehnung seines Symbols in X).
        /// </summary>
        [Browsable(false)]
        public double WidthCm
        {
            get
            {
                var box = GetBoundingBox();
                // The factor 100 turns the box width from metres into cm, e.g. 1.25 gives 125. A
                // missing box gives 0.
                return box == null ? 0 : box.Width * 100;
            }
        }

        /// <summary>
        /// Die Tiefe des Bauteils in cm (die Ausdehnung seines Symbols in Y).
        /// </summary>
        [Browsable(false)]
        public double DepthCm
        {
            get
            {
                var box = GetBoundingBox();
                // Uses the Y extent of the box with the same scaling; a missing box gives 0.
                return box == null ? 0 : box.Height * 100;
            }
        }

        #endregion

        /// <summary>
        /// Die Daten des Bauteils, die am Grafikobjekt im Erweiterungsverzeichnis abgelegt werden.
        /// </summary>
        public XElement GetXDataObject()
        {
            // A null class or id is written as an empty value, because XAttribute rejects a null
            // value.
            return new XElement("RohrnetzEntity", new XAttribute("Class", EntityClassId ?? string.Empty), new XAttribute("Id", ID ?? string.Empty));
        }

        /// <summary>
        /// Der Drehwinkel einer Blockreferenz zum rechten Winkel (ihre Drehung modulo 90°).
        /// </summary>
        private double GetRotation(CadBlockReference blockReference)
        {
            // C# % keeps the sign of the dividend, so negative rotations stay negative. Rounding
            // to 10 places removes floating-point noise. Example: 3π/4 gives about 0.7853981634;
            // -π/4 gives about -0.7853981634.
            return Math.Round(blockReference.Rotation % (Math.PI / 2), 10);
        }

        /// <summary>
        /// Prüft die Anschlüsse einer Linie, wie ihre Fachdaten sie führen.
        /// </summary>
        private bool CadLineHitsConnection(CadLine cadLine, IEnumerable<ICadEntityConnection> connections)
        {
            // Only CadEntityConnection instances are checked; other ICadEntityConnection
            // implementations are dropped without notice.
            return CadLineHitsConnection(cadLine, connections.OfType<CadEntityConnection>());
        }


        #region Members the labelling plug-in calls

        /// <summary>
        /// Die Nennweite (DN) des Bauteils.
        /// </summary>
        [Category("Technische Daten")]
        [TechnicalDataSerialization("DN")]
        public string DN { get; set; }

        /// <summary>
        /// Die Darstellung des Bauteils: der Block seines Symbols, <c>null</c>, wenn es keines in der Zeichnung hat.
        /// </summary>
        [Browsable(false)]
        public CadBlock GeometricRepresentation
        {
            get
            {
                var blockReference = UnderlyingCadObject as CadBlockReference;
                // Null for objects that are not drawn as a block reference.
                return blockReference == null ? null : blockReference.Block;
            }
        }

        #endregion
    }
}
