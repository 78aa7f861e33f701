using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Talrovel.Util.Patterns.MVVM;
using ZalroZo.CadApi.DwgDocumentProvider;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.VectorDrawProvider;
using ZalroZo.Services;
using ZalroZo.UI.WPF.Views.Container;

namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Eine Zeichnung: ihre Layer, Blockdefinitionen und der Modellbereich mit seinen Grafikobjekten, im Speicher.
    /// Ein CAD-Provider (z.B. AutoCAD) leitet davon ab und gleicht sie mit seinem Kern ab.
    /// </summary>
    public partial class CadDocument
    {
        private readonly Dictionary<string, CadLayer> _layers = new Dictionary<string, CadLayer>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, CadBlock> _blocks = new Dictionary<string, CadBlock>(StringComparer.OrdinalIgnoreCase);
        private readonly ModelSpace _modelSpace;
        private readonly List<CadDocument> _documents = new List<CadDocument>();
        private readonly List<CadHandle> _selection = new List<CadHandle>();
        private readonly List<string> _references = new List<string>();
        private DwgDocument _dwgDocument;

        public CadDocument()
        {
            _modelSpace = new ModelSpace(this);
            Guid = Guid.NewGuid();
            DocumentProperties = new DocumentProperties();
            DocumentManager = new DocumentManager();
            SelectObjectCommand = new DelegateCommand<SelectObjectsByHandleParam>(parameter => Select(parameter.Selection.Objects));
            ZoomSelCommand = new DelegateCommand<SelectObjectsByHandleParam>(parameter => Select(parameter.Selection.Objects));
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

        /// <summary>
        /// Der Arbeitsbereich der Zeichnung (ihr Raster).
        /// </summary>
        public CadWorkarea Workarea { get; } = new CadWorkarea();

        public DocumentProperties DocumentProperties { get; set; }

        public bool IsActive { get; set; }

        /// <summary>
        /// Das Gewerk, in dem die Zeichnung gerade bearbeitet wird.
        /// </summary>
        public object ActiveGewerk { get; private set; }

        /// <summary>
        /// Verwaltet die Stammdaten, die neue Objekte der Zeichnung bekommen.
        /// </summary>
        public object ActiveStammdatenManager { get; set; }

        /// <summary>
        /// Wählt die Objekte mit den Handles aus (<see cref="SelectObjectsByHandleParam"/>).
        /// </summary>
        public ICommand SelectObjectCommand { get; private set; }

        /// <summary>
        /// Wählt die Objekte mit den Handles aus und zoomt auf sie (<see cref="SelectObjectsByHandleParam"/>).
        /// </summary>
        public ICommand ZoomSelCommand { get; private set; }

        /// <summary>
        /// Die Handles der ausgewählten Objekte.
        /// </summary>
        public IEnumerable<CadHandle> SelectedHandles
        {
            get { return _selection; }
        }

        /// <summary>
        /// Die Zeichnungen, die dieser Zeichnung zugeordnet sind.
        /// </summary>
        public IEnumerable<CadDocument> Documents
        {
            get { return _documents; }
        }

        /// <summary>
        /// Die Dateien, die als Referenz eingefügt sind.
        /// </summary>
        public IEnumerable<string> References
        {
            get { return _references; }
        }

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

        #region Documents, selection and commands

        /// <summary>
        /// Gibt an, ob die Zeichnung weder Objekte noch zugeordnete Zeichnungen hat.
        /// </summary>
        public bool IsEmpty()
        {
            return !_documents.Any() && !ModelSpace.GetGraphicObjects().Any();
        }

        public void AddDocument(CadDocument document)
        {
            if (document != null)
            {
                _documents.Add(document);
            }
        }

        /// <summary>
        /// Legt aus der Vorlage eine neue Zeichnung an und ordnet sie dieser zu; ihr Dokument kommt in das aktive Projekt
        /// und wird im Studio geöffnet (die CAD-Anwendung des Studios macht die Zeichnung zur aktiven).
        /// </summary>
        public CadDocument AddAndOpenGlobalDocument(DocumentTemplate template)
        {
            var document = new CadDocument { Name = template.Name };
            AddDocument(document);
            ApplicationCore.Current.ApplicationController.FirstOrDefault<IProjectServices>()
                .AssignStudioDocumentToCurrentProject(document.GetDwgDocument(), new UserTask("Neue Zeichnung", UserTask.TaskImportanceLevel.Minor));
            DocumentsContainer.Instance.Open(document.GetDwgDocument());
            return document;
        }

        public void SetActiveGewerk(object gewerk)
        {
            ActiveGewerk = gewerk;
        }

        /// <summary>
        /// Wählt die Objekte aus, auf die die Verweise zeigen.
        /// </summary>
        public void SelectMarker(IEnumerable<ObjectLink> links)
        {
            Select(links.Select(link => new CadHandle(link.Handle)));
        }

        private void Select(IEnumerable<CadHandle> handles)
        {
            _selection.Clear();
            _selection.AddRange(handles);
        }

        /// <summary>
        /// Fügt die Datei als Referenz in die Zeichnung ein.
        /// </summary>
        public virtual void InsertReference(string fileName, bool overlay)
        {
            _references.Add(fileName);
        }

        /// <summary>
        /// Sendet einen Befehl an die Anwendung.
        /// </summary>
        public void SendCommand(string command)
        {
            DocumentManager.SendCommand(command);
        }

        /// <summary>
        /// Der Befehlsinterpreter der Zeichnung.
        /// </summary>
        public CommandInterpreter RequestCommand()
        {
            return new CommandInterpreter(this);
        }

        #endregion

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

        protected internal virtual void OnDrawingClosed()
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

        #region Internal CAD (VectorDraw)

        private VectorDrawViewer _intViewer;

        private SpaceIndependentViewer _intSpaceIndependentViewer;

        /// <summary>
        /// Der Viewer des internen CAD (VectorDraw), in dem die Zeichnung bearbeitet wird; ohne gesetzten einer über
        /// einem neuen, leeren Dokument.
        /// </summary>
        public VectorDrawViewer IntViewer
        {
            get { return _intViewer ?? (_intViewer = new VectorDrawViewer()); }
            set { _intViewer = value; }
        }

        /// <summary>
        /// Rechnet im internen CAD unabhängig vom angezeigten Bereich (z.B. die Ausdehnung einer Zeichnung).
        /// </summary>
        public SpaceIndependentViewer IntSpaceIndependentViewer
        {
            get { return _intSpaceIndependentViewer ?? (_intSpaceIndependentViewer = new SpaceIndependentViewer()); }
        }

        #endregion

        /// <summary>
        /// Die benannten Datensätze (XRecords) der Zeichnung: je Name ihre Einträge.
        /// </summary>
        public IDictionary<string, IDictionary<string, string>> XRecords { get; } = new Dictionary<string, IDictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        #region Members the pipe-network plug-in calls

        private readonly List<CadConnection> _connections = new List<CadConnection>();
        private CadEditor _editor;
        private CadDocumentEntities _entities;
        private CadLinetypes _linetypes;

        /// <summary>
        /// Die Nummer der Zeichnung im CAD-Kern.
        /// </summary>
        public int DocumentId { get; set; }

        /// <summary>
        /// Die Grafikobjekte des Modellbereichs.
        /// </summary>
        public IEnumerable<CadGraphicObject> Primitives
        {
            get { return ModelSpace.GetGraphicObjects(); }
        }

        /// <summary>
        /// Die Verbindungen zwischen den Objekten der Zeichnung.
        /// </summary>
        public List<CadConnection> Connections
        {
            get { return _connections; }
        }

        /// <summary>
        /// Die Eingaben des Benutzers in der Zeichenfläche (gesetzt von der Zeichenfläche, die sie entgegennimmt).
        /// </summary>
        public CadEditor Editor
        {
            get { return _editor ?? (_editor = new CadEditor(this)); }
            set { _editor = value; }
        }

        /// <summary>
        /// Die Objekte, die die Grafikobjekte der Zeichnung darstellen.
        /// </summary>
        public CadDocumentEntities Entities
        {
            get { return _entities ?? (_entities = new CadDocumentEntities(this)); }
        }

        /// <summary>
        /// Die Linientypen der Zeichnung.
        /// </summary>
        public CadLinetypes Linetype
        {
            get { return _linetypes ?? (_linetypes = new CadLinetypes()); }
        }

        /// <summary>
        /// Bringt die Darstellung der Geometrie auf den Stand der Objekte. Im Speicher ist sie es immer; ein CAD-Kern
        /// gleicht hier ab.
        /// </summary>
        public virtual void GeometrieAktualisieren()
        {
        }

        #endregion
    }
}
