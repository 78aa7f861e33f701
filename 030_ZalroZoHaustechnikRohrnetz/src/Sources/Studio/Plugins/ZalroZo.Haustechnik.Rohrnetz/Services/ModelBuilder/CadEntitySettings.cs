using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.LayerModel;

namespace ZalroZo.Haustechnik.Rohrnetz.Services
{
    /// <summary>
    /// Die Einstellungen des Objektmodells einer Zeichnung: Gebäude, Spannungsebenen, Zeichnungsattribute der Leitungen,
    /// Kopiermodus und die Ausführungsbereiche.
    /// </summary>
    public class CadEntitySettings
    {
        private readonly CadDocument _cadDocument;

        public CadEntitySettings(CadDocument cadDocument)
        {
            _cadDocument = cadDocument;
            ExecutionScopeFactory = new ExecutionScopeFactory();
            GebaeudeId = "0";
        }

        public ExecutionScopeFactory ExecutionScopeFactory { get; private set; }

        /// <summary>
        /// Die Id des Gebäudes, in dem die Objekte der Zeichnung liegen.
        /// </summary>
        public string GebaeudeId { get; set; }

        /// <summary>
        /// Gibt an, ob gerade kopiert wird.
        /// </summary>
        public bool IsInCopyMode { get; set; }

        public Spannungsebene Spannungsebene { get; set; }

        public Spannungsebene EinspeisungspunktSpannungsebene { get; set; }

        /// <summary>
        /// Die Zeichnungsattribute, mit denen Leitungen gezeichnet werden.
        /// </summary>
        public PipeCadDrawingAttributes PipeDrawingAttributes { get; private set; }

        /// <summary>
        /// Übernimmt die Zeichnungsattribute für die Leitungen.
        /// </summary>
        public void Update(PipeCadDrawingAttributes drawingAttributes)
        {
            PipeDrawingAttributes = drawingAttributes;
        }

        /// <summary>
        /// Gibt dem Grafikobjekt die Farbe einer Markierung (hervorgehoben) oder die seines Layers.
        /// </summary>
        public void ApplyCadAttributesToCadGraphicObject(bool hervorgehoben, CadGraphicObject graphicObject)
        {
            graphicObject.Color = hervorgehoben ? CadColor.Magenta : CadColor.ByLayer;
        }

        /// <summary>
        /// Legt das Grafikobjekt auf den Layer des logischen Layers (Farbe, Linientyp und -stärke nach Layer).
        /// </summary>
        public void ApplyCadAttributesToCadGraphicObject(int documentId, CadGraphicObject graphicObject, LogicalLayer logicalLayer, CadDrawingAttributes drawingAttributes)
        {
            if (logicalLayer == null)
            {
                return;
            }
            graphicObject.LayerID = logicalLayer.CadLayerID;
            graphicObject.Color = CadColor.ByLayer;
            graphicObject.LinePattern = logicalLayer.CadLineType;
            graphicObject.LineWeight = logicalLayer.CadLineWeight;
        }

        /// <summary>
        /// Der logische Layer mit der Id, <c>null</c>, wenn es keinen gibt.
        /// </summary>
        public LogicalLayer GetLogicalLayerFromLogicalLayerId(string logicalLayerId)
        {
            return LogicalLayers.Instance == null ? null : LogicalLayers.Instance[logicalLayerId];
        }

        /// <summary>
        /// Der Block des Symbols der Messdefinition in der Zeichnung; fehlt er, wird ein leerer Block dieses Namens angelegt.
        /// </summary>
        public CadBlock CreateSymbolFromLibrary(CimMeasurementDefinitionElement measurementDefinition)
        {
            CadBlock block = _cadDocument.GetBlock(measurementDefinition.CadBlockName);
            if (block == null)
            {
                block = new CadBlock { Name = measurementDefinition.CadBlockName };
                _cadDocument.AddBlock(block);
            }
            return block;
        }
    }
}
