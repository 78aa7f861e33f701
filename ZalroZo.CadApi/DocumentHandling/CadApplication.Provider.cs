using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using ZalroZo.CadApi.Repositories;
using ZalroZo.CadApi.Services.CadApi;
using ZalroZo.Engine.ViewModels;
using ZalroZo.UI.WPF.Views;

namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Was ein CAD-Provider (z.B. AutoCAD) an der Anwendung überschreibt: Start und Ende, Fenster, Dialoge,
    /// Befehlszeile und das Öffnen der Zeichnungen des Studios. In der Anwendung im Speicher gibt es kein Fenster.
    /// </summary>
    public partial class CadApplication : ICadApplication
    {
        /// <summary>
        /// Created on first access through Vault.
        /// </summary>
        private Vault _vault;
        private DocumentRepository _documentRepository;
        /// <summary>
        /// Only ActivateDrawing adds to this map; OpenFile alone does not. CloseDrawing acts only
        /// on drawings listed here.
        /// </summary>
        private readonly Dictionary<IDwgDocument, CadDocument> _openedDrawings = new Dictionary<IDwgDocument, CadDocument>();

        /// <summary>
        /// Die Dienste des Studios für die Anwendung.
        /// </summary>
        public Vault Vault
        {
            get { return _vault ?? (_vault = new Vault(ApplicationCore.Current.Container, this)); }
        }

        /// <summary>
        /// Die offenen Zeichnungen.
        /// </summary>
        public ICollection<CadDocument> ActiveDocuments
        {
            get { return _documents; }
        }

        /// <summary>
        /// Das Dokument des Studios, dessen Zeichnung aktiv ist.
        /// </summary>
        public IDwgDocument ActiveEngineDocument { get; set; }

        public DocumentRepository DocumentRepository
        {
            get { return _documentRepository ?? (_documentRepository = new DocumentRepository { BaseApplication = this }); }
        }

        /// <summary>
        /// Erzeugt die Dialoge der Anwendung.
        /// </summary>
        public virtual StudioDialogFactory Dialogs
        {
            // Resolved through Vault again on every access.
            get { return Vault.CreateEntityFromInstance<StudioDialogFactory>(); }
        }

        public virtual string DisplayName
        {
            // By default this is the name of the runtime type, so a derived provider shows its own
            // class name.
            get { return GetType().Name; }
        }

        /// <summary>
        /// Gibt an, ob die Anwendung als eigenes Programm neben dem Studio läuft.
        /// </summary>
        public virtual bool IsExternalApplication
        {
            get { return false; }
        }

        /// <summary>
        /// Die Werkzeugfenster des Studios.
        /// </summary>
        public virtual ToolViewManager ToolViews
        {
            get { return ToolViewManager.GetFor(Vault); }
        }

        public virtual void Start()
        {
        }

        public virtual void Close()
        {
        }

        /// <summary>
        /// Schließt alle offenen Zeichnungen.
        /// </summary>
        public virtual void CloseAllDocuments()
        {
            // This only forgets the drawings. No drawing's Close runs, and neither DrawingClosed
            // event is raised.
            _documents.Clear();
            _openedDrawings.Clear();
            ActiveDocument = null;
            ActiveEngineDocument = null;
        }

        /// <summary>
        /// Gibt dem Fenster der Anwendung den Tastaturfokus.
        /// </summary>
        public virtual void Focus()
        {
        }

        public virtual IntPtr GetCadWindowHandle()
        {
            // The base application has no window, so it returns IntPtr.Zero.
            return IntPtr.Zero;
        }

        /// <summary>
        /// Öffnet die Zeichnung des Dokuments in der Anwendung und macht sie aktiv.
        /// </summary>
        public virtual CadDocument OpenFile(IDwgDocument engineDocument)
        {
            CadDocument document = engineDocument.CadDocument;
            // A drawing that is already listed is not added twice, but it still becomes the active
            // one.
            if (!_documents.Contains(document))
            {
                AddDocument(document);
            }
            ActiveDocument = document;
            ActiveEngineDocument = engineDocument;
            return document;
        }

        /// <summary>
        /// Macht die Zeichnung des Dokuments zur aktiven der CAD-Anwendung des Studios (des Arbeitsbereichs,
        /// <see cref="ApplicationCore.DocumentWorkspace"/>). Die erste Zeichnung startet die Anwendung der angemeldeten,
        /// installierten <see cref="CadVersion"/> und setzt den Arbeitsbereich.
        /// </summary>
        public static CadDocument ActivateInStudio(IDwgDocument engineDocument)
        {
            var workspace = CadDocumentWorkspace.Current;
            if (workspace == null)
            {
                // First throws InvalidOperationException if no registered version is installed.
                // The workspace is created once; later calls reuse its application.
                CadVersion version = ApplicationCore.Current.Container.ResolveAll<CadVersion>().First(cadVersion => cadVersion.IsInstalled());
                var application = (CadApplication)version.CreateAndStartApplication();
                // Adapters are registered before the workspace is published, so it never holds an
                // application without them.
                application.RegisterAdapters();
                ApplicationCore.Current.DocumentWorkspace = workspace = new CadDocumentWorkspace(application);
            }
            return workspace.CadApplication.ActivateDrawing(engineDocument);
        }

        /// <summary>
        /// Macht die Zeichnung des Dokuments zur aktiven; beim ersten Mal öffnet die Anwendung sie (<see cref="OpenFile"/>).
        /// Wird eine andere Zeichnung aktiv, wird sie es auch in der CAD-Anwendung (<see cref="CadDocument.Activate"/>),
        /// und sie und die Anwendung melden es (<c>DrawingActivated</c>).
        /// </summary>
        public CadDocument ActivateDrawing(IDwgDocument engineDocument)
        {
            CadDocument previous = ActiveDocument;
            CadDocument drawing;
            // Only the first activation calls the virtual OpenFile. After that, the drawing from
            // the map is reused.
            if (!_openedDrawings.TryGetValue(engineDocument, out drawing))
            {
                _openedDrawings.Add(engineDocument, drawing = OpenFile(engineDocument));
            }
            ActiveDocument = drawing;
            ActiveEngineDocument = engineDocument;
            // Activating the drawing that is already active calls neither Activate nor any event.
            // The previous drawing is cleared before the new one is marked, so at most one drawing
            // has IsActive set.
            if (drawing != previous)
            {
                if (previous != null)
                {
                    previous.IsActive = false;
                }
                drawing.IsActive = true;
                drawing.Activate();
                drawing.OnDrawingActivated();
                OnDrawingActivated();
            }
            return drawing;
        }

        /// <summary>
        /// Schließt die Zeichnung des Dokuments in der Anwendung (<c>DrawingClosed</c>); war sie die aktive, ist keine
        /// mehr aktiv.
        /// </summary>
        public void CloseDrawing(IDwgDocument engineDocument)
        {
            CadDocument drawing;
            if (!_openedDrawings.TryGetValue(engineDocument, out drawing))
            {
                // A document that was never activated here is ignored.
                return;
            }
            _openedDrawings.Remove(engineDocument);
            _documents.Remove(drawing);
            drawing.Close();
            drawing.IsActive = false;
            // The active state is cleared before the events, so handlers see no active drawing.
            if (ActiveDocument == drawing)
            {
                ActiveDocument = null;
                ActiveEngineDocument = null;
            }
            drawing.OnDrawingClosed();
            OnDrawingClosed();
        }

        /// <summary>
        /// Meldet die Adapter der Anwendung an.
        /// </summary>
        public virtual void RegisterAdapters()
        {
        }

        /// <summary>
        /// Zeigt den Text in der Befehlszeile der Anwendung.
        /// </summary>
        public virtual void SetCommandLineText(string commandLineText)
        {
        }
    }
}
