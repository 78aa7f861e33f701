using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Teigha.Geometry;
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

        #region Members the pipe-network plug-in calls

        /// <summary>
        /// Das Grafikobjekt mit dem Handle als <typeparamref name="T"/>, <c>null</c>, wenn es keines dieser Art gibt.
        /// </summary>
        public T GetEntity<T>(CadHandle handle) where T : CadGraphicObject
        {
            return handle == null ? null : GetGraphicObject(handle) as T;
        }

        /// <summary>
        /// Das Grafikobjekt mit dem Handle als <typeparamref name="T"/>, <c>null</c>, wenn es keines dieser Art gibt.
        /// </summary>
        public T GetEntity<T>(string handle) where T : CadGraphicObject
        {
            return handle == null ? null : GetEntity<T>(new CadHandle(handle));
        }

        /// <summary>
        /// Fügt die Grafikobjekte hinzu.
        /// </summary>
        public void Add(IEnumerable<CadGraphicObject> graphicObjects)
        {
            foreach (CadGraphicObject graphicObject in graphicObjects.ToList())
            {
                AddGraphicObject(graphicObject);
            }
        }

        /// <summary>
        /// Entfernt die Grafikobjekte.
        /// </summary>
        public void Remove(IEnumerable<CadGraphicObject> graphicObjects)
        {
            foreach (CadGraphicObject graphicObject in graphicObjects.ToList())
            {
                Remove(graphicObject);
            }
        }

        /// <summary>
        /// Legt ein Objekt der Klasse an und fügt es der Zeichnung hinzu: einen (noch leeren) Block in die Blöcke der
        /// Zeichnung, sonst eine Linie in den Modellbereich.
        /// </summary>
        public object AddGraphicObject(string className)
        {
            if (className == CadBlock.ClassName)
            {
                var block = new CadBlock { Name = "*U" + (_nextHandle++).ToString("X", CultureInfo.InvariantCulture) };
                _document.AddBlock(block);
                return block;
            }
            var line = new CadLine(Point3d.Origin, Point3d.Origin);
            AddGraphicObject(line);
            return line;
        }

        /// <summary>
        /// Legt einen Block mit dem Grafikobjekt in der Zeichnung an.
        /// </summary>
        public CadBlock AddBlock(string name, CadGraphicObject graphicObject)
        {
            var block = new CadBlock { Name = name };
            block.Add(graphicObject);
            _document.AddBlock(block);
            return block;
        }

        /// <summary>
        /// Fügt eine Referenz des Blocks mit dem Namen am Punkt ein.
        /// </summary>
        public CadBlockReference AppendBlockReference(Point3d insertionPoint, string blockName)
        {
            var blockReference = new CadBlockReference(_document.GetBlock(blockName), insertionPoint);
            AddGraphicObject(blockReference);
            return blockReference;
        }

        #endregion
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
