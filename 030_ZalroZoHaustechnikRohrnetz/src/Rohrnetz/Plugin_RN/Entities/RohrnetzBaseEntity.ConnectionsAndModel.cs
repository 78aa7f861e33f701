using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Rohrnetz.Services;

namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
    public abstract partial class RohrnetzBaseEntity
    {
        #region Anschlüsse

        /// <summary>
        /// Die Anschlüsse des Objekts (leer, solange keine gesetzt sind).
        /// </summary>
        public IEnumerable<CadEntityConnection> GetAllConnections()
        {
            // Never null: a missing array reads as empty, so callers can enumerate directly.
            return Connections ?? Enumerable.Empty<CadEntityConnection>();
        }

        /// <summary>
        /// Die Anschlüsse des Objekts als Liste (die Anschlüsse unter dem Namen des Modellbauers); eine neue Liste setzt sie.
        /// </summary>
        public List<CadEntityConnection> ConnectedEntities
        {
            // Returns a fresh copy each time. Adding to the returned list does not change the
            // connections; assign a list to change them.
            get { return GetAllConnections().ToList(); }
            // Assigning null restores the unset state, which GetAllConnections reads as empty. The
            // array is a snapshot of the list at assignment, so later edits to that list are not
            // seen.
            set { Connections = value == null ? null : value.ToArray(); }
        }

        /// <summary>
        /// Der Attributcontainer des Objekts: seine Anschlüsse als Elemente mit Attributen.
        /// </summary>
        public RohrnetzAttributeContainer AttributeContainer
        {
            // A new container is built on every access.
            get { return new RohrnetzAttributeContainer(this); }
        }

        #endregion

        #region Objektmodell der Zeichnung

        /// <summary>
        /// Gibt an, ob das Objekt ein Bauteil mit Symbol ist (keine Leitung).
        /// </summary>
        public virtual bool IsRohrnetzSymbolEntity
        {
            get { return false; }
        }

        /// <summary>
        /// Der Schlüssel, unter dem gleichartige Objekte zusammengefasst werden: die Id ihres Symbols, sonst ihre Klasse.
        /// </summary>
        public string ArchivId
        {
            // Only a null SymbolId falls back to the class id; an empty SymbolId is kept as the
            // key.
            get { return SymbolId ?? EntityClassId; }
        }

        /// <summary>
        /// Das Grafikobjekt, an dem das Objekt hängt (bei einer Leitung ihre Linie).
        /// </summary>
        public CadGraphicObject LineAttachedHost
        {
            get { return UnderlyingCadObject; }
        }

        /// <summary>
        /// Die Id des logischen Layers des Objekts: die Id seines Layers.
        /// </summary>
        public string LogicalLayerId
        {
            get { return LayerID; }
        }

        /// <summary>
        /// Die Kennzeichnung des Objekts im Modell (z.B. der Handle, aus dem es durch Auftrennen entstand).
        /// </summary>
        public string Kennzeichnung { get; set; }

        /// <summary>
        /// Die Id des Elements im Modell: die <see cref="CadEntity.ID"/>.
        /// </summary>
        public string ElementId
        {
            get { return ID; }
        }

        /// <summary>
        /// Gibt an, ob das Objekt in diesem Befehl neu angelegt wurde.
        /// </summary>
        public bool IsNewCreated { get; set; }

        /// <summary>
        /// Wie das Objekt angelegt wurde (z.B. als Kopie).
        /// </summary>
        public ExecutionType ExecutionType { get; set; }

        /// <summary>
        /// Die Position, an die das Objekt kopiert wird.
        /// </summary>
        public Point3d TargetPosition { get; set; }

        /// <summary>
        /// Wo das Objekt beim Kopieren liegt (unter dem Cursor: in der gewählten Box).
        /// </summary>
        public Ownership Ownership { get; set; }

        /// <summary>
        /// Die Messdefinition des Objekts im Modell.
        /// </summary>
        public MeasurementDefinitionElement MeasurementDefinitionElement { get; set; }

        /// <summary>
        /// Die Objekte, die im Symbol des Objekts an seinen Ankerpunkten liegen (verschachtelte Symbole). Die Symbole des
        /// Rohrnetzes sind nicht verschachtelt: es gibt keine.
        /// </summary>
        public IEnumerable<CadEntity> CalculateChildrenFromAnchorPointAndFacette()
        {
            return Enumerable.Empty<CadEntity>();
        }

        /// <summary>
        /// Übernimmt die technischen Daten eines anderen Objekts (Material, Teilstrecke, Messdefinition, Beschriftung), z.B.
        /// für die Teile einer aufgetrennten Leitung.
        /// </summary>
        internal void UebernimmTechnischeDaten(RohrnetzBaseEntity quelle)
        {
            // Only these five values are taken over; geometry, connections, id and layer stay the
            // target's own.
            Material = quelle.Material;
            Teilstreckendaten = quelle.Teilstreckendaten;
            MeasurementDefinitionElement = quelle.MeasurementDefinitionElement;
            Beschriftung = quelle.Beschriftung;
            IstAutomatischEingebaut = quelle.IstAutomatischEingebaut;
        }

        /// <summary>
        /// Der Anfangspunkt des Objekts: bei einer Leitung ihr Anfang, sonst der Punkt des ersten Anschlusses.
        /// </summary>
        public virtual Point3d Start
        {
            // With no connections this yields default(Point3d), the origin, instead of failing.
            get { return GetAllConnections().Select(c => c.VerbindungsPunkt).FirstOrDefault(); }
        }

        /// <summary>
        /// Der Endpunkt des Objekts: bei einer Leitung ihr Ende, sonst der Punkt des letzten Anschlusses.
        /// </summary>
        public virtual Point3d Ende
        {
            // With a single connection, Start and Ende are the same point.
            get { return GetAllConnections().Select(c => c.VerbindungsPunkt).LastOrDefault(); }
        }

        #endregion
    }
}
