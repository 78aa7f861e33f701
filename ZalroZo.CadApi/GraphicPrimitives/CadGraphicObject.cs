using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using ZalroZo.CadApi.DocumentHandling;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Ein Grafikobjekt einer Zeichnung (Linie, Polylinie, Kreis, Text, Blockreferenz ...): sein Handle, sein
    /// Layer, seine Farbe, sein Linientyp und seine Linienstärke sowie seine erweiterten Daten (XData).
    /// </summary>
    public abstract class CadGraphicObject
    {
        private readonly Dictionary<string, string> _xData = new Dictionary<string, string>();

        protected CadGraphicObject()
        {
            Color = CadColor.ByLayer;
            LinePattern = CadLineType.ByLayer;
            LineWeight = CadLineWeight.ByLayer;
        }

        /// <summary>
        /// Der Handle im Dokument; <c>null</c>, solange das Objekt keinem Dokument hinzugefügt ist.
        /// </summary>
        public CadHandle Handle { get; set; }

        /// <summary>
        /// Das Dokument, in dem das Objekt liegt.
        /// </summary>
        public CadDocument CadDocument { get; set; }

        /// <summary>
        /// Die Id des Layers, auf dem das Objekt liegt.
        /// </summary>
        public string LayerID { get; set; }

        public CadColor Color { get; set; }

        public CadLineType LinePattern { get; set; }

        public CadLineWeight LineWeight { get; set; }

        /// <summary>
        /// Die erweiterten Daten des Objekts unter dem Namen ihrer Anwendung.
        /// </summary>
        public IDictionary<string, string> XData
        {
            get { return _xData; }
        }

        /// <summary>
        /// Die Ausdehnung des Objekts.
        /// </summary>
        public abstract BoundingBox GetBoundingBox();

        /// <summary>
        /// Transformiert das Objekt mit der Matrix (z.B. skaliert es um einen Punkt): seine Punkte werden transformiert,
        /// seine Größen (Radien, Texthöhen, Maßstab) mit der Länge, auf die die Matrix eine Einheit bringt.
        /// </summary>
        public abstract void TransformBy(Matrix3d transform);

        /// <summary>
        /// Eine Kopie des Objekts, mit der Matrix transformiert; das Objekt selbst bleibt, wie es ist.
        /// </summary>
        public CadGraphicObject GetTransformedCopy(Matrix3d transform)
        {
            var copy = (CadGraphicObject)MemberwiseClone();
            copy.TransformBy(transform);
            return copy;
        }

        /// <summary>
        /// Die Länge, auf die die Matrix eine Einheit bringt.
        /// </summary>
        protected static double GetScale(Matrix3d transform)
        {
            return Vector3d.XAxis.TransformBy(transform).Length;
        }

        #region Fachdaten, erweiterte Daten und Bearbeitung

        /// <summary>
        /// Die Fachdaten, die dem Objekt zugewiesen sind (das Objekt der Zeichnung, das es darstellt, und seine Anschlüsse).
        /// </summary>
        public IEntityMetadataProvider AssignedEntityMetadataProvider { get; set; }

        /// <summary>
        /// Die Fachdaten des Objekts, <c>null</c>, wenn es keine hat.
        /// </summary>
        public IEntityMetadataProvider EntityMetadataProvider
        {
            get { return AssignedEntityMetadataProvider; }
        }

        /// <summary>
        /// Die Klasse des Objekts der Zeichnung, das dieses Grafikobjekt darstellt.
        /// </summary>
        public string EntityClassId { get; set; }

        /// <summary>
        /// Die Nummer des Layers in der Layertabelle des CAD-Kerns, <c>null</c>, wenn sie nicht gesetzt ist.
        /// </summary>
        public int? LayerNumber { get; set; }

        /// <summary>
        /// Die Blockreferenz, an der das Objekt hängt: bei einer Blockreferenz sie selbst, sonst <c>null</c>.
        /// </summary>
        public CadBlockReference GetAttachedBlock()
        {
            return this as CadBlockReference;
        }

        /// <summary>
        /// Die erweiterten Daten des Talrovel-CAD unter dem Namen.
        /// </summary>
        public TalrovelCadXData GetXDataByTalrovelCadName(string name)
        {
            return new TalrovelCadXData(name).ApplyOn(this);
        }

        /// <summary>
        /// Die erweiterten Daten des Objekts, die beim Auftrennen auf die neuen Teile kopiert werden.
        /// </summary>
        public IEnumerable<TalrovelCadXData> GetExtensionDictionaryWithCloneableObjects(CadDocument cadDocument)
        {
            return _xData.Keys.ToList().Select(GetXDataByTalrovelCadName);
        }

        /// <summary>
        /// Löscht das Objekt aus seiner Zeichnung.
        /// </summary>
        public void Erase()
        {
            if (CadDocument != null)
            {
                CadDocument.ModelSpace.Remove(this);
            }
        }

        /// <summary>
        /// Übernimmt Änderungen am Objekt in die Zeichnung. Im Speicher gelten sie sofort; ein CAD-Kern gleicht hier ab.
        /// </summary>
        public virtual void Update()
        {
        }

        /// <summary>
        /// Übergibt Layer, Farbe, Linientyp, Linienstärke, erweiterte Daten und Fachdaten an die Kopie eines Objekts.
        /// </summary>
        protected T CopyGraphicPropertiesTo<T>(T copy) where T : CadGraphicObject
        {
            copy.LayerID = LayerID;
            copy.Color = Color;
            copy.LinePattern = LinePattern;
            copy.LineWeight = LineWeight;
            copy.LayerNumber = LayerNumber;
            copy.EntityClassId = EntityClassId;
            copy.AssignedEntityMetadataProvider = AssignedEntityMetadataProvider;
            foreach (KeyValuePair<string, string> entry in _xData)
            {
                copy.XData[entry.Key] = entry.Value;
            }
            return copy;
        }

        /// <summary>
        /// Der Eintrag des Objekts in der Datenbank der Zeichnung.
        /// </summary>
        public CadObjectRecord Database
        {
            get { return new CadObjectRecord(this); }
        }

        /// <summary>
        /// Das Objekt, das aus dem Grafikobjekt gebildet wurde (das Objekt, dessen Fachdaten es trägt), <c>null</c>, wenn
        /// es keines gibt.
        /// </summary>
        public object GetConvertedEntity()
        {
            return EntityMetadataProvider == null ? null : EntityMetadataProvider.Entity;
        }

        #endregion

        #region Members the labelling plug-in calls

        /// <summary>
        /// Zeichnet die Ausdehnung des Objekts als geschlossene Polylinie in seine Zeichnung (auf Wunsch auf seinem Layer).
        /// </summary>
        public void Zeichne_BoundingBox(bool aufLayerDesObjekts = false)
        {
            if (CadDocument == null)
            {
                return;
            }
            CadDocument.ModelSpace.AddGraphicObject(new CadPolyLine(GetBoundingBox().Corners) { IsClosed = true, LayerID = aufLayerDesObjekts ? LayerID : null });
        }

        #endregion
    }
}
