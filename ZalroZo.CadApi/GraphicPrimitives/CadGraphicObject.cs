using System.Collections.Generic;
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
    }
}
