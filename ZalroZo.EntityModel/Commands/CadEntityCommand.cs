using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Teigha.Geometry;
using Unity;
using ZalroZo.CadApi;
using ZalroZo.CadApi.Commands;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine.Extensions.System.Type;

namespace ZalroZo.EntityModel.Commands
{
    /// <summary>
    /// Basisklasse der Befehle, die Objekte einer Zeichnung bearbeiten.
    /// </summary>
    public abstract class CadEntityCommand : CadApiCommand, INotifyPropertyChanged
    {
        /// <summary>
        /// Ein Befehl, der keine eigene Ausführung hat, ändert nichts.
        /// </summary>
        public override void ExecuteNonInteractive()
        {
        }

        #region Command string and options

        /// <summary>
        /// Die Optionen des Befehls, die sich der Befehl zwischen seinen Aufrufen merkt; <c>null</c>, wenn er keine hat.
        /// </summary>
        public virtual object CommandOptions
        {
            get { return null; }
        }

        #endregion

        #region Members of the interactive entity commands

        private EntityCommandService _commandService;
        private EntityModelController _entityModelController;
        private EntitySelector _selector;

        private CadDocument _cadDocument;

        /// <summary>
        /// Die Zeichnung, an der der Befehl arbeitet; ohne gesetzte die seiner Umgebung (die aktive Zeichnung).
        /// </summary>
        public CadDocument CadDocument
        {
            get { return _cadDocument ?? Context.CurrentDocument; }
            set { _cadDocument = value; }
        }

        private CadEntity _entity;

        /// <summary>
        /// Das Objekt, an dem der Befehl arbeitet; ohne gesetztes das erste ausgewählte Objekt seiner Zeichnung.
        /// </summary>
        public CadEntity Entity
        {
            get { return _entity ?? QueryForEntity(null); }
            set { _entity = value; }
        }

        /// <summary>
        /// Die Id des Objekts, an dem der Befehl arbeitet.
        /// </summary>
        public string EntityId { get; set; }

        /// <summary>
        /// Die Id des Grafikobjekts, an dem der Befehl arbeitet.
        /// </summary>
        public string ObjectId { get; set; }

        /// <summary>
        /// Das Gewerk, in dem der Befehl läuft.
        /// </summary>
        public object Gewerk { get; set; }

        /// <summary>
        /// Der Text der Statuszeile während des Befehls.
        /// </summary>
        public string StatusBar { get; set; }

        /// <summary>
        /// Gibt an, ob der Befehl gleich beim Start ausgeführt wird (ohne Eingaben).
        /// </summary>
        public bool IsExecuteOnStart { get; set; }

        /// <summary>
        /// Gibt an, ob der Befehl gerade ausgeführt wird.
        /// </summary>
        public bool IsProcessing { get; set; }

        /// <summary>
        /// Wie die Ausführung ausgegangen ist.
        /// </summary>
        public ExcecutionResult ExcecutionResult { get; set; }

        /// <summary>
        /// Die Befehle, die der Befehl zur Ausführung nach sich zurückstellt.
        /// </summary>
        public EntityCommandService CommandService
        {
            get { return _commandService ?? (_commandService = new EntityCommandService()); }
        }

        /// <summary>
        /// Die Objekte der Zeichnung des Befehls.
        /// </summary>
        public EntityModelController EntityModelController
        {
            get { return _entityModelController ?? (_entityModelController = new EntityModelController(this)); }
        }

        /// <summary>
        /// Die Auswahl der Objekte in der Zeichnung des Befehls.
        /// </summary>
        public EntitySelector Selector
        {
            get { return _selector ?? (_selector = new EntitySelector(this)); }
        }

        /// <summary>
        /// Der Zugriff auf die Grafikobjekte der Zeichnung des Befehls.
        /// </summary>
        public ICadGraphicService CadInstanceProvider
        {
            get { return new CadGraphicService(CadDocument); }
        }

        /// <summary>
        /// Lässt den Benutzer einen Punkt wählen; <c>null</c>, wenn er abbricht (ohne Zeichenfläche immer).
        /// </summary>
        public PointCursor GetPoint(string prompt)
        {
            Point3d? point = CadDocument == null ? null : CadDocument.Editor.GetPoint(prompt);
            return point.HasValue ? new PointCursor(point.Value, null) : null;
        }

        /// <summary>
        /// Lässt den Benutzer den nächsten Punkt nach dem Punkt wählen; <c>null</c>, wenn er abbricht.
        /// </summary>
        public PointCursor GetNextPoint(Point3d previousPoint, string prompt)
        {
            Point3d? point = CadDocument == null ? null : CadDocument.Editor.GetPoint(prompt);
            return point.HasValue ? new PointCursor(point.Value, previousPoint) : null;
        }

        /// <summary>
        /// Lässt den Benutzer ein Objekt wählen: das erste ausgewählte Objekt der Zeichnung, <c>null</c>, wenn keines.
        /// </summary>
        public CadEntity QueryForEntity(string prompt)
        {
            return Selector.SelectEntities<CadEntity>(prompt).FirstOrDefault();
        }

        /// <summary>
        /// Zeigt einen Text der Höhe am Punkt in der Zeichnung des Befehls.
        /// </summary>
        public void ShowText(Point3d position, double size, string text)
        {
            if (CadDocument != null)
            {
                CadDocument.ModelSpace.AddGraphicObject(new CadText(position, size, text));
            }
        }

        /// <summary>
        /// Die Komponente, die unter dem Namen im Container der Anwendung angemeldet ist, <c>null</c>, wenn es keine gibt.
        /// </summary>
        public object Import(string contractName)
        {
            IUnityContainer container = ApplicationCore.Current == null ? null : ApplicationCore.Current.Container;
            return container != null && container.IsRegistered<object>(contractName) ? container.Resolve<object>(contractName) : null;
        }

        /// <summary>
        /// Verbindet den Befehl mit der Oberfläche (Menüband, Statuszeile). Ohne Oberfläche gibt es nichts zu verbinden.
        /// </summary>
        public void Connect()
        {
        }

        /// <summary>
        /// Eine Kopie des Befehls mit seinen Eingaben.
        /// </summary>
        public CadEntityCommand Clone()
        {
            return (CadEntityCommand)MemberwiseClone();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Name, undo buffer and design

        protected CadEntityCommand()
        {
        }

        /// <param name="displayName">Der Name des Befehls, wie der Benutzer ihn sieht.</param>
        protected CadEntityCommand(string displayName)
        {
            DisplayName = displayName;
        }

        /// <summary>
        /// Beginnt den Rückgängig-Schritt der folgenden Änderungen an der Zeichnung des Befehls.
        /// </summary>
        protected void UndoBufferStart()
        {
            if (CadDocument != null)
            {
                CadDocument.BeginUndoBlock();
            }
        }

        /// <summary>
        /// Schließt den Rückgängig-Schritt ab.
        /// </summary>
        protected void UndoBufferEnd()
        {
            if (CadDocument != null)
            {
                CadDocument.EndUndoBlock();
            }
        }

        /// <summary>
        /// Der Entwurf, an dem der Befehl arbeitet: seine Zeichnung und die Zeichnungen der Anwendung.
        /// </summary>
        public DesignService DesignService
        {
            get { return new DesignService(CadDocument); }
        }

        #endregion

        #region Members the labelling plug-in calls

        /// <summary>
        /// Die Objekte, die der Befehl zwischen Eingabe und Ausführung aufbewahrt.
        /// </summary>
        public IEnumerable<object> ObjectStore { get; set; }

        /// <summary>
        /// Die Objekte, die in der Zeichnung des Befehls ausgewählt (gezeigt) sind.
        /// </summary>
        public List<CadEntity> ShownEntities
        {
            get
            {
                CadDocument document = Context.CurrentDocument;
                if (document == null)
                {
                    return new List<CadEntity>();
                }
                return document.SelectedHandles
                    .Select(handle => document.ModelSpace.GetGraphicObject(handle))
                    .Where(graphicObject => graphicObject != null && graphicObject.EntityMetadataProvider != null)
                    .Select(graphicObject => graphicObject.EntityMetadataProvider.Entity)
                    .OfType<CadEntity>()
                    .Distinct()
                    .ToList();
            }
        }

        /// <summary>
        /// Zeigt die Optionen des Befehls in ihrer Ansicht <typeparamref name="TVisualizer"/> zum Einstellen. Ohne
        /// Oberfläche bleiben sie, wie sie sind.
        /// </summary>
        /// <returns><c>false</c>, wenn der Benutzer abgebrochen hat.</returns>
        public bool ShowCommandParameterWindow<TVisualizer>(ref SmartEraseOptions options, ref bool cancel)
        {
            return !cancel;
        }

        /// <summary>
        /// Löscht das Objekt mit seinem Grafikobjekt aus der Zeichnung.
        /// </summary>
        public void DeleteEntity(CadEntity entity)
        {
            entity.Erase();
        }

        #endregion
    }
}
