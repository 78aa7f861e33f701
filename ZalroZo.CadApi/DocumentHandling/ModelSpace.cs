using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Der Modellbereich einer Zeichnung: ihre Grafikobjekte. Ein hinzugefügtes Objekt bekommt einen Handle.
    /// </summary>
    public class ModelSpace
    {
        private readonly CadDocument _document;
        private readonly List<CadGraphicObject> _graphicObjects = new List<CadGraphicObject>();
        private long _nextHandle = 0x100;

        public ModelSpace(CadDocument document)
        {
            _document = document;
        }

        public event EventHandler<GraphicObjectEventArgs> GraphicObjectAdded;

        public event EventHandler<GraphicObjectEventArgs> GraphicObjectRemoved;

        /// <summary>
        /// Fügt ein Grafikobjekt hinzu und gibt seinen Handle zurück.
        /// </summary>
        public CadHandle AddGraphicObject(CadGraphicObject graphicObject)
        {
            graphicObject.CadDocument = _document;
            if (graphicObject.Handle == null || GetGraphicObject(graphicObject.Handle) != null)
            {
                graphicObject.Handle = new CadHandle((_nextHandle++).ToString("X", CultureInfo.InvariantCulture));
            }
            if (graphicObject.LayerID != null)
            {
                _document.AddOrGetStudioLayerForLayerName(graphicObject.LayerID);
            }
            _graphicObjects.Add(graphicObject);
            GraphicObjectAdded?.Invoke(this, new GraphicObjectEventArgs(graphicObject));
            return graphicObject.Handle;
        }

        public bool Remove(CadGraphicObject graphicObject)
        {
            if (!_graphicObjects.Remove(graphicObject))
            {
                return false;
            }
            GraphicObjectRemoved?.Invoke(this, new GraphicObjectEventArgs(graphicObject));
            return true;
        }

        public CadGraphicObject GetGraphicObject(CadHandle handle)
        {
            return _graphicObjects.FirstOrDefault(graphicObject => handle.Equals(graphicObject.Handle));
        }

        public IEnumerable<CadGraphicObject> GetGraphicObjects()
        {
            return _graphicObjects.ToList();
        }

        public IEnumerable<CadGraphicObject> GetGraphicObjectsByLayers(IEnumerable<string> layerIds)
        {
            var layers = new HashSet<string>(layerIds, StringComparer.OrdinalIgnoreCase);
            return _graphicObjects.Where(graphicObject => graphicObject.LayerID != null && layers.Contains(graphicObject.LayerID)).ToList();
        }
    }

    public class GraphicObjectEventArgs : EventArgs
    {
        public GraphicObjectEventArgs(CadGraphicObject graphicObject)
        {
            GraphicObject = graphicObject;
        }

        public CadGraphicObject GraphicObject { get; private set; }
    }
}
