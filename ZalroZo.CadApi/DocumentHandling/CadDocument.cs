using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ZalroZo.CadApi.DwgDocumentProvider;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Eine Zeichnung: ihre Layer, Blockdefinitionen und der Modellbereich mit seinen Grafikobjekten, im Speicher.
    /// Ein CAD-Provider (z.B. AutoCAD) leitet davon ab und gleicht sie mit seinem Kern ab.
    /// </summary>
    public class CadDocument
    {
        private readonly Dictionary<string, CadLayer> _layers = new Dictionary<string, CadLayer>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, CadBlock> _blocks = new Dictionary<string, CadBlock>(StringComparer.OrdinalIgnoreCase);
        private readonly ModelSpace _modelSpace;
        private DwgDocument _dwgDocument;

        public CadDocument()
        {
            _modelSpace = new ModelSpace(this);
            Guid = Guid.NewGuid();
            DocumentProperties = new DocumentProperties();
            DocumentManager = new DocumentManager();
        }

        #region Events

        public event EventHandler DrawingActivated;

        public event EventHandler DrawingClosed;

        public event CancelEventHandler DrawingClosing;

        public event EventHandler<DrawingSavedEventArgs> DrawingSaved;

        #endregion

        #region Properties

        public string Name { get; set; }

        public Guid Guid { get; set; }

        /// <summary>
        /// Die Anwendung, in der die Zeichnung offen ist.
        /// </summary>
        public CadApplication CadApplication { get; set; }

        public DocumentManager DocumentManager { get; private set; }

        public DocumentProperties DocumentProperties { get; set; }

        public bool IsActive { get; set; }

        /// <summary>
        /// Die Layer der Zeichnung.
        /// </summary>
        public IEnumerable<CadLayer> Layers
        {
            get { return _layers.Values; }
        }

        /// <summary>
        /// Die Blockdefinitionen der Zeichnung.
        /// </summary>
        public IEnumerable<CadBlock> Blocks
        {
            get { return _blocks.Values; }
        }

        public ModelSpace ModelSpace
        {
            get { return _modelSpace; }
        }

        #endregion

        #region Layers and blocks

        /// <summary>
        /// Der Layer mit dem Namen; er wird angelegt, wenn die Zeichnung ihn noch nicht hat.
        /// </summary>
        public virtual CadLayer AddOrGetStudioLayerForLayerName(string layerName)
        {
            CadLayer layer;
            if (!_layers.TryGetValue(layerName, out layer))
            {
                layer = new CadLayer(layerName);
                _layers.Add(layerName, layer);
            }
            return layer;
        }

        /// <summary>
        /// Der Layer mit dem Namen, <c>null</c>, wenn es ihn nicht gibt.
        /// </summary>
        public virtual CadLayer GetLayer(string layerName)
        {
            CadLayer layer;
            return layerName != null && _layers.TryGetValue(layerName, out layer) ? layer : null;
        }

        public virtual void AddBlock(CadBlock block)
        {
            _blocks[block.Name] = block;
        }

        public virtual CadBlock GetBlock(string blockName)
        {
            CadBlock block;
            return blockName != null && _blocks.TryGetValue(blockName, out block) ? block : null;
        }

        #endregion

        /// <summary>
        /// Das Dokument des Studios, das diese Zeichnung zeigt.
        /// </summary>
        public virtual DwgDocument GetDwgDocument()
        {
            return _dwgDocument ?? (_dwgDocument = new DwgDocument(this));
        }

        #region Document properties

        public void SetProperty(DocumentProperty property, object value)
        {
            DocumentProperties[property].Value = value;
        }

        /// <summary>
        /// Übernimmt die Dokumenteigenschaften in die Zeichnung.
        /// </summary>
        public virtual void SaveDocumentProperties()
        {
            DocumentProperties.Modified = false;
        }

        #endregion

        #region Raising events

        protected internal void OnDrawingActivated()
        {
            DrawingActivated?.Invoke(this, EventArgs.Empty);
        }

        protected internal void OnDrawingClosing(CancelEventArgs e)
        {
            DrawingClosing?.Invoke(this, e);
        }

        protected internal void OnDrawingClosed()
        {
            DrawingClosed?.Invoke(this, EventArgs.Empty);
        }

        protected internal void OnDrawingSaved(string fileName)
        {
            DrawingSaved?.Invoke(this, new DrawingSavedEventArgs(fileName));
        }

        #endregion

        public override string ToString()
        {
            return Name;
        }
    }
}
