/*
 * Ties a building-services toolbar to one CAD drawing: it holds the trade view models (Gewerke),
 * tracks which one is active, keeps the drawing's settings in step with the drawing, and marks,
 * selects and zooms to project objects in the drawing. The default constructor resolves the host
 * base, registers ten trades, loads settings and builds the commands. Initialize(cadDocument) must
 * come next: it subscribes to document and application events, reads the drawing's project and,
 * only when one is found, runs InitializeNewDocument to initialize every trade. Destroy removes
 * those handlers. The second constructor builds only the ribbon parts; FollowActiveDocument later
 * rebinds it to each newly active drawing through Initialize.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using Talrovel.Interface;
using Talrovel.Interface.Global;
using Talrovel.Interface.DPNI;
using Talrovel.Interface.ProjectServices;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine.DocumentModel;
using ZalroZo.Engine.Services.Licensing;
using ZalroZo.EntityModel.Entities.MarkerEntities;
using ZalroZo.Haustechnik.Contracts;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.ViewModels.ModuleFunctions;
using ZalroZo.Haustechnik.Properties;
using ZalroZo.Services;
using Unity;
using Talrovel.Util.Events;
using Talrovel.Util.Patterns;
using Talrovel.Services.UserInterface;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi;
using System.Windows;
using Talrovel.Util;
using Project = Talrovel.Interface.ProjectServices.Project;

namespace ZalroZo.Haustechnik.ViewModels
{
    ///<summary>
    ///Main ViewModel for the haustechnik toolbar
    ///</summary>
    public partial class HaustechnikToolbarViewModel : ICadDocumentObject, INotifyPropertyChanged
    {
        ///<summary>
        ///Default Constructor
        ///</summary>
        public HaustechnikToolbarViewModel()
        {
            // Must run before RegisterGewerke, because every trade constructor receives this base
            // object.
            _talrovelBase = ComponentInterface.Instance.Resolve<ITalrovelBase>();
            RegisterGewerke();

            // Created before LoadDrawingSettings because that method writes into this view model's
            // Settings. A null view model there would throw.
            DrawingSettingsViewModel = new DrawingSettingsViewModel(TalrovelBase, Project);
            _statusBar = _talrovelBase.Services.StatusBar;

            // Reads settings through DrawingSettings.Load for whatever CadDocument holds at this
            // point. The loaded value replaces DrawingSettings.Default and is mirrored into the
            // settings view model.
            LoadDrawingSettings();

            // AddReferenz needs _project to be set, so this command only works after Initialize
            // has found a project.
            CommandAddReferenz = new PlusCommand(AddReferenz);
            CommandStartNewDocument = new FlatRoundButtonCommand(StartNewDocument);
            // The predicate is always true, so the command can always execute. It forwards its
            // string parameter unchanged to the drawing's command line.
            ExecuteCommandStringCommand = new ParameterDelegateCommand<string>(ExecuteCommandString, () => true);
        }

        #region Events

        ///<summary>
        ///Raises if the selected Gewerk was changed.
        ///</summary>
        public event EventHandler AktivesGewerkChanged;

        ///<summary>
        ///Raises if a project was closed.
        ///</summary>
        public event EventHandler ProjectClosed;

        ///<summary>
        ///Property changed event
        ///</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Events

        #region Properties

        /// <summary>
        /// Set by Initialize from the drawing's Project property or by SetDocumentProperties. It
        /// stays null while the drawing has no project.
        /// </summary>
        ITalrovelBase _talrovelBase;
        Project _project;
        IStatusBar _statusBar;
        /// <summary>
        /// Assigned by Initialize or by the context constructor. Nearly every method dereferences
        /// it without a check, so Initialize must come first.
        /// </summary>
        CadDocument _CadDocument;

        ///<summary>
        ///Die Sammlung der Gewerke für diese Anzeige.
        ///</summary>
        public IEnumerable<GewerkViewModel> Gewerke { get { return _gewerke; } }

        /// <summary>
        /// At most one trade has IsActive true when changes go only through AktivesGewerk and
        /// AddGewerk.
        /// </summary>
        private GewerkViewModel _activesGewerk;
        ///<summary>
        ///Das gerade sichtbare Gewerk.
        ///</summary>
        public GewerkViewModel AktivesGewerk
        {
            get { return _activesGewerk; }
            set
            {
                // Clears the flag on the previous trade before switching, so two trades are never
                // flagged active at once.
                if (_activesGewerk != null) _activesGewerk.IsActive = false;
                _activesGewerk = value;
                if (_activesGewerk != null) _activesGewerk.IsActive = true;
                // There is no equality check. Assigning the same trade again still raises both
                // events and toggles its IsActive false then true. Assigning null deactivates all
                // trades.
                OnAktivesGewerkChanged();
                OnPropertyChanged("AktivesGewerk");
            }
        }

        ///<summary>
        ///Die Zeichnung, der diese Anzeige zugeordnet ist.
        ///</summary>
        public CadDocument CadDocument { get { return _CadDocument; } }


        /// <summary>
        /// Filled by FollowActiveDocument and kept for the ActiveDocumentChanged subscription.
        /// </summary>
        ZalroZo.Services.IProjectServices _projectServices;
        Talrovel.Util.Events.EventAggregator _eventAggregator;
        public RestartableTaskFactory _asyncMarkerCreator;
        /// <summary>
        /// Defaults to false, so SelectObjects takes the synchronous path until
        /// SetSelectionModeAsync is called.
        /// </summary>
        bool _IsSelectionModeAsync;

        /// <summary>
        /// Keeps the order in which trades were added. That order decides which trade
        /// InitializeNewDocument picks as owner.
        /// </summary>
        private readonly ObservableCollection<GewerkViewModel> _gewerke = new ObservableCollection<GewerkViewModel>();
        ICommand _commandAddReferenz;
        ///<summary>
        ///Callback zur Ausführung eines Kommandos.
        ///</summary>
        public ICommand CommandAddReferenz
        {
            get { return _commandAddReferenz; }
            private set { _commandAddReferenz = value; }
        }


        ICommand _commandStartNewDocument;
        ///<summary>
        ///Callback zur Einleitung einer neuen Zeichnung.
        ///</summary>
        public ICommand CommandStartNewDocument
        {
            [System.Diagnostics.DebuggerHidden]
            get { return _commandStartNewDocument; }
            [System.Diagnostics.DebuggerHidden]
            private set { _commandStartNewDocument = value; }
        }

        ///<summary>
        ///Von Talrovel Studio die eingestellten Speicherpfade, Format der Dateinamen usw.
        ///</summary>
        public ITalrovelBase TalrovelBase { get { return _talrovelBase; } }

        ///<summary>
        ///Die Hauptprojektinformationen von Talrovel Studio.
        ///</summary>
        public Project TalrovelProject { get { return _project; } }

        ///<summary>
        ///Das im Talrovel Studio selektierte Projekt.
        ///</summary>
        private string TalrovelProjectName
        {
            // Returns null when the host has no active project, and that null is written into
            // Settings.ProjectName.
            get { return _talrovelBase.Projects.ActiveProject == null ? null : _talrovelBase.Projects.ActiveProject.Name; }
        }

        ///<summary>
        ///Die Dokumenteigenschaften der zugeordneten Zeichnung.
        ///</summary>
        public DocumentProperties DocumentProperties
        {
            get
            {
                // Null until a drawing has been assigned.
                if (CadDocument == null) return null;
                else return CadDocument.DocumentProperties;
            }
        }

        /// <summary>
        /// Calls RequestCommand on every read instead of caching the result.
        /// </summary>
        public CommandInterpreter CommandInterpreter { get { return _CadDocument.RequestCommand(); } }

        DrawingSettingsViewModel _DrawingSettingsViewModel;
        public DrawingSettingsViewModel DrawingSettingsViewModel
        {
            get { return _DrawingSettingsViewModel; }
            private set { _DrawingSettingsViewModel = value; }
        }

        ICommand _executeCommandString;
        public ICommand ExecuteCommandStringCommand
        {
            get { return _executeCommandString; }
            private set { _executeCommandString = value; }
        }

        /// <summary>
        /// Starts true, goes false on DrawingClosed and back to true on DrawingActivated of the
        /// bound drawing.
        /// </summary>
        bool _isActive = true;
        ///<summary>
        ///Zeigt an, ob dieses ViewModel das Document ist, welches aktuell aktiv ist.
        ///</summary>
        public bool IsActive
        {
            get { return _isActive; }
            private set { _isActive = value; }
        }

        /// <summary>
        /// Always true in this view model.
        /// </summary>
        public bool IsSchema { get { return true; } }

        ///<summary>
        ///(DLL-Name) des Herstellers für die aktuelle Zeichnung
        ///</summary>
        public string ManufacturerImageName { get { return Settings.Manufacturer.ToString() + ".dll"; } }

        ILicenseService _LicenseService;
        ///<summary>
        ///Informiert über die gültige Lizenz.
        ///</summary>
        [Dependency]
        public ILicenseService LicenseService
        {
            get { return _LicenseService; }
            set { _LicenseService = value; }
        }

        ///<summary>
        ///Das Projekt der zugeordneten Zeichnung.
        ///</summary>
        public Project Project { get { return _project; } }

        /// <summary>
        /// Starts as DrawingSettings.Default until LoadDrawingSettings replaces it.
        /// </summary>
        DrawingSettings _settings = DrawingSettings.Default;
        ///<summary>
        ///Actual drawing settings for current document.
        ///</summary>
        public DrawingSettings Settings
        {
            get { return _settings; }
            private set { _settings = value; }
        }

        #endregion

        #region Methods

        ///<summary>
        ///Fügt ein Gewerk zur internen Liste hinzu.
        ///</summary>
        ///<param name="gewerk">Hinzuzufügendes Gewerk</param>
        public void AddGewerk(GewerkViewModel gewerk)
        {
            // Adding a trade that is already present is ignored, so repeated registration is
            // harmless.
            if (!_gewerke.Contains(gewerk))
            {
                // New trades start inactive. Only the AktivesGewerk setter activates one.
                gewerk.IsActive = false;
                _gewerke.Add(gewerk);
            }
        }

        ///<summary>
        ///Prüft die gewerksabhängigen Explorersymbole.
        ///</summary>
        public void ChangeManufacturer()
        {
            // AktivesGewerk must be set. If the active trade does not use automated point
            // detection, no trade's validity flag is changed.
            if (!AktivesGewerk.UseAutomatedPointDetection) return;

            foreach (GewerkViewModel gewerk in Gewerke)
            {
                if (gewerk.UseAutomatedPointDetection)
                {
                    // A trade's explorer symbols are valid only when its own manufacturer equals
                    // the toolbar's. For example, both on the same manufacturer gives true, and
                    // different ones give false.
                    gewerk.IsExplorerSymbolValid = gewerk.Settings.Manufacturer == Settings.Manufacturer;
                }
                else
                {
                    gewerk.IsExplorerSymbolValid = false;
                }
            }
        }

        ///<summary>
        ///Liefert das Gewerk vom Typ <paramref name="T"/>.
        ///</summary>
        public T GetGewerk<T>() where T : GewerkViewModel
        {
            // OfType also matches subclasses of T. Single throws when there are zero or several
            // matches, so use HasGewerk first if absence is possible.
            return _gewerke.OfType<T>().Single();
        }

        ///<summary>
        ///Liefert <c>true</c> wenn <paramref name="T"/> verwaltet wird.
        ///</summary>
        public bool HasGewerk<T>() where T : GewerkViewModel
        {
            // Returns false when no trade matches, but SingleOrDefault throws if two trades match
            // T.
            return _gewerke.OfType<T>().SingleOrDefault() != null;
        }

        ///<summary>
        ///Weist <see cref="HaustechnikToolbarViewModel"/> ein Document zu.
        ///</summary>
        ///<param name="cadDocument">Das Autocadzeichnungsdocument, welchem dieser Schang zugeordnet wird.</param>
        public void Initialize(CadDocument cadDocument)
        {
            // Destroy removes exactly these document and application handlers. Keep both lists in
            // step.
            _CadDocument = cadDocument;
            _CadDocument.DrawingActivated += _CadDocument_DrawingActivated;
            _CadDocument.DrawingClosed += _CadDocument_DrawingClosed;
            _CadDocument.DrawingClosing += _CadDocument_DrawingClosing;
            _CadDocument.DrawingSaved += _cadDocument_DrawingSaved;

            _CadDocument.CadApplication.DrawingActivated += _CadApplication_DrawingActivated;
            _CadDocument.CadApplication.DrawingClosed += _CadApplication_DrawingClosed;

            // The "as" cast yields null both when the property is empty and when it holds a
            // different type.
            _project = _CadDocument.DocumentProperties[DocumentProperty.Project].Value as Project;

            // Without a project, an error appears in the project toolbar panel and trade
            // initialization is skipped. The event subscriptions above remain in place.
            if (_project == null)
            {
                _talrovelBase.Services.StatusBar.SetTextAndShow(
                    StatusBarPanel.ProjectToolbar,
                    Resources.ErrorOpenDocumentNotAssignedToProject,
                    StatusBarImage.Error);
                return;
            }

            InitializeNewDocument();
        }

        ///<summary>
        ///Meldet die Ereignisse ab.
        ///</summary>
        public void Destroy()
        {
            _CadDocument.DrawingActivated -= _CadDocument_DrawingActivated;
            _CadDocument.DrawingClosed -= _CadDocument_DrawingClosed;
            _CadDocument.DrawingClosing -= _CadDocument_DrawingClosing;
            _CadDocument.DrawingSaved -= _cadDocument_DrawingSaved;

            _CadDocument.CadApplication.DrawingActivated -= _CadApplication_DrawingActivated;
            _CadDocument.CadApplication.DrawingClosed -= _CadApplication_DrawingClosed;
            // Guarded because _project is null when Initialize stopped early or never ran.
            if (_project != null)
            {
                _project.SelectObjects -= _project_SelectObjects;
                _project.ModifyChanged -= _project_ModifyChanged;
            }

            _talrovelBase.ActiveProjectChanged -= _talrovelBase_ActiveProjectChanged;
            _talrovelBase.CloseDialog -= _talrovelBase_CloseDialog;

            // Hands keyboard focus back to the drawing; the null-conditional call skips this when
            // there is no WPF interactor.
            var wpfInteractor = _CadDocument.GetDwgDocument().GetWpfInteractor();
            wpfInteractor?.StandardFocus();
        }

        ///<summary>
        ///Selects the specified <see cref="Entity"/>s.
        ///</summary>
        public void SelectObjects(IEnumerable<ITalrovelSelectedObject> dpniObjects)
        {
            // The choice is made on each call from the flag set by SetSelectionModeAsync.
            if (_IsSelectionModeAsync)
            {
                SelectObjectsAsync(dpniObjects);
            }
            else
            {
                SelectObjectsDefault(dpniObjects);
            }
        }

        ///<summary>
        ///Configures the <see cref="SelectObjects"/> method to work asynchronously.
        ///</summary>
        ///<param name="isEnabled">Default value if <c>true</c>.</param>
        public void SetSelectionModeAsync(bool isEnabled = true)
        {
            // Called with no argument it enables the filtering path; pass false to return to the
            // default path.
            _IsSelectionModeAsync = isEnabled;
        }

        ///<summary>
        ///Erstellt eine neue Zeichnungsdatei
        ///</summary>
        public void StartNewDocument()
        {
            // Opens a new drawing from the default template of the current trade before its
            // properties are created.
            _CadDocument.AddAndOpenGlobalDocument(DocumentTemplate.GetDefaultFromGewerk(Settings.Gewerk));

            // SetDocumentProperties replaces DocumentProperties and SetDrawingTypeSettings stores
            // the settings. Both must finish before SaveDocumentProperties below writes them under
            // the lock.
            SetDocumentProperties();
            SetDrawingTypeSettings();

            _CadDocument.DocumentManager.Lock(_CadDocument);
            _CadDocument.SaveDocumentProperties();
            _CadDocument.DocumentManager.UnLock(_CadDocument);
        }

        ///<summary>
        ///Erzeugt die Markers für das HighlightMarker-Interface.
        ///</summary>
        ///<param name="handles">Handle der Entities in der Zeichnung.</param>
        ///<param name="cadDocument">The Document where the Handles belong to.</param>
        void CreateMarkers(IEnumerable<KeyValuePair<string, MarkerEntity>> handles, CadDocument cadDocument, CancellationTokenSource cancellationTokenSource)
        {
            // Create selection and highlight
            BoundingLine2dMarkerEntity selectionMarker = null;
            // Both markers stay null when cancellation was requested or there are no handles, and
            // then nothing is added.
            BoundingLine2dMarkerEntity highlightMarker = null;

            // Cancellation is checked only once, before any marker is built. The handle sequence
            // is enumerated several times here: by Any, by each Select and by First.
            if (!cancellationTokenSource.IsCancellationRequested && handles.Any())
            {
                // Process all available handles and add an appropriate BoundingLine2dMarkerEntity instance to the EntityMarkers list.

                selectionMarker = ItemsMarker.CreateBoundingLine2dMarkerEntityFromHandles(handles.Select(h => h.Key), cadDocument);
                // Selection and highlight markers are built separately from the same handle keys,
                // so they cover the same entities but are distinct objects.
                highlightMarker = ItemsMarker.CreateBoundingLine2dMarkerEntityFromHandles(handles.Select(h => h.Key), cadDocument);
                // The key joins the drawing name and the first handle. A drawing "A" with first
                // handle "g_3_Pipe7" gives "A_g_3_Pipe7".
                selectionMarker.MarkerEntity.MarkerKey = cadDocument.Name + "_" + handles.First().Key;
                highlightMarker.MarkerEntity.MarkerKey = cadDocument.Name + "_" + handles.First().Key;
            }

            // Assign the created selection and highlight to the EntityMarkers list.
            if (selectionMarker != null && highlightMarker != null)
            {
                // Add the created Selection and HighlightBoundingLine2dMarkerEntity to the EntityMarkers list.
                EntityMarkers.Current.AddSelectionMarker(selectionMarker.MarkerEntity);
                // Both markers go to the shared EntityMarkers.Current list, not to a per-drawing
                // list.
                EntityMarkers.Current.AddHighlightMarker(highlightMarker.MarkerEntity);
            }
        }

        ///<summary>
        ///Lädt die Toolbar gemäß dem Zeichnungstyp.
        ///</summary>
        void InitializeNewDocument()
        {
            // Every registered trade is bound to the drawing before the trade-specific steps
            // below.
            foreach (var gewerk in _gewerke)
            {
                gewerk.Initialize(_CadDocument);
            }

            // For a general drawing, the drawing type is taken from the active trade if one is
            // set. The project name is refreshed and the settings are saved into the drawing.
            if (Settings.Gewerk == Gewerk.General)
            {
                SetDrawingTypeSettings();
            }

            // in case of a haustechnik toolbar which is not owner of a CadDocument
            // e.g. when starting the studio explorer it is necessary to create a dummy document.
            if (_CadDocument.IsEmpty())
            {
                // An empty document wrapper gets the application's active drawing, so the calls
                // below have a drawing to work on.
                _CadDocument.AddDocument(_CadDocument.CadApplication.ActiveDocument);
            }

            _CadDocument.SetActiveGewerk(Settings.Gewerk);
            _CadDocument.ActiveStammdatenManager = new TownDocActiveEntityValueManager(this.CadDocument);

            // Drawings of a specific trade also get the general master-data trade, added once. It
            // is initialized here because the loop above has already run.
            if (Settings.Gewerk != Gewerk.General)
            {
                if (!HasGewerk<GenerelleStammdatenViewModel>())
                {
                    GenerelleStammdatenViewModel genStamm = new GenerelleStammdatenViewModel(_talrovelBase);
                    genStamm.Initialize(_CadDocument);
                    AddGewerk(genStamm);
                }
            }

            // Owner is the first trade, in registration order, whose trade matches the drawing's.
            // It is null when none matches.
            DrawingSettingsViewModel.OwnerViewModel = _gewerke.FirstOrDefault(g => g.Settings.Gewerk == Settings.Gewerk);
        }

        ///<summary>
        ///Loads the drawing settings for the current document.
        ///</summary>
        void LoadDrawingSettings()
        {
            this.Settings = DrawingSettings.Load(this.CadDocument);
            // Keeps the settings view model on the same settings object the toolbar uses.
            DrawingSettingsViewModel.Settings = this.Settings;
        }

        ///<summary>
        ///Löst das Event <see cref="AktivesGewerkChanged"/> aus.
        ///</summary>
        protected void OnAktivesGewerkChanged()
        {
            // Copying the delegate first means the null check and the call use the same subscriber
            // list.
            var handler = AktivesGewerkChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        ///<summary>
        ///OnPropertyChanged
        ///</summary>
        ///<param name="propertyName">propertyName</param>
        internal void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        void ProjectDeckblattChangedEvent(ProjectDeckblatt deckblatt)
        {
            // Reports a cover-sheet change through the same ProjectClosed event that
            // DrawingClosing raises.
            var handler = ProjectClosed;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        void Projects_ActiveDocumentChanged(object sender, DocumentEventArgs e)
        {
            // Die aktive Zeichnung des Arbeitsbereichs bekommt die Werkzeugleiste, einmal je Zeichnung; eine Zeichnung aus
            // dem Projekt trägt das Projekt, das das Talrovel-Programm offen hat.
            CadDocument drawing = _haustechnikContext.ActiveDocument;
            // Rebinding happens only when the context has an active drawing that differs from the
            // bound one, so reactivating the same drawing does nothing.
            if (drawing != null && drawing != _CadDocument)
            {
                // Giving a drawing without a project the host's active project lets Initialize
                // find a project and go on to InitializeNewDocument.
                if (drawing.DocumentProperties[DocumentProperty.Project].Value == null)
                {
                    drawing.SetProperty(DocumentProperty.Project, _talrovelBase.Projects.ActiveProject);
                }
                Initialize(drawing);
            }

            // For changes caused from the project window, keyboard focus returns to the bound
            // drawing, but only when both an event document and a bound drawing exist.
            if (e.Reason == DocumentEventArgs.Projektfenster)
            {
                if (e.Document != null && _CadDocument != null)
                    _CadDocument.GetDwgDocument().GetWpfInteractor().RestoreFocus();
            }
        }

        /// <summary>
        /// Ten trades in fixed order. This order is what Gewerke returns and what the owner lookup
        /// in InitializeNewDocument searches.
        /// </summary>
        void RegisterGewerke()
        {
            AddGewerk(new HsViewModel(_talrovelBase));
            AddGewerk(new KaViewModel(_talrovelBase));
            AddGewerk(new MsrViewModel(_talrovelBase));
            AddGewerk(new SanViewModel(_talrovelBase));
            AddGewerk(new StoViewModel(_talrovelBase));
            AddGewerk(new TaViewModel(_talrovelBase));
            AddGewerk(new UmVViewModel(_talrovelBase));
            AddGewerk(new UtViewModel(_talrovelBase));
            AddGewerk(new UwViewModel(_talrovelBase));
            AddGewerk(new VdViewModel(_talrovelBase));
        }

        ///<summary>
        ///Speichert die <see cref="DrawingSettings"/> in der Zeichnung.
        ///</summary>
        internal void SaveDrawingSettings()
        {
            try
            {
                _CadDocument.DocumentManager.Lock(this.CadDocument);
                // The Modified flag is set before saving so the drawing's properties count as
                // changed.
                CadDocument.DocumentProperties.Modified = true;
                Settings.Save(CadDocument);
            }
            finally
            {
                // Unlocking in finally releases the document even when Save throws.
                _CadDocument.DocumentManager.UnLock(CadDocument);
            }
        }

        ///<summary>
        ///Selects the specified <see cref="ITalrovelSelectedObject"/>s asynchronously.
        ///</summary>
        void SelectObjectsAsync(IEnumerable<ITalrovelSelectedObject> selectedObjects)
        {
            // Runs on the calling thread like the default path. It differs by filtering the
            // objects to one open drawing, holding the lock in try/finally, and zooming to the
            // result.
            try
            {
                _CadDocument.DocumentManager.Lock(_CadDocument);

                // Three filters run in turn: keep objects of visible drawings, then of open
                // drawings, then only those of the first object's drawing. For example, objects
                // from drawings G1, G2 and G1 keep the first and third.
                selectedObjects = GetActiveDwgDocumentDpniObjects(selectedObjects);
                selectedObjects = GetOpenDwgDocumentsDpniObjects(selectedObjects);
                selectedObjects = GetFirstDwgDocumentDpniObjects(selectedObjects);

                // Returns when nothing survives the filters. The finally block still unlocks.
                if (!selectedObjects.Any()) return;

                // A handle is GUID, version and type joined by "_" with the id appended directly.
                // GUID g, version 3, type Pipe and id 7 give "g_3_Pipe7". The array avoids
                // re-enumerating the filtered sequence inside CreateMarkers.
                var selectedMarkers = selectedObjects
                                        .Select(selObj => new ObjectLink(selObj.ProjectGuid.ToString() + "_" + selObj.ProjectVersion + "_" + selObj.Type.ToString() + selObj.Id))
                                        .Select(link => new KeyValuePair<string, MarkerEntity>(link.Handle, new MarkerEntity(link.Handle)))
                                        .ToArray();

                CreateMarkers(selectedMarkers, CadDocument, new CancellationTokenSource());

                // Point handles use the literal "Point" in place of the type, so "g_3_Point7" sits
                // beside "g_3_Pipe7". Both sets are passed to ZoomIn together.
                var pointBoundings = selectedObjects
                                        .Select(selObj => new ObjectLink(selObj.ProjectGuid.ToString() + "_" + selObj.ProjectVersion + "_" + "Point" + selObj.Id))
                                        .Select(handle => new CadHandle(handle.Handle));

                var houseBoundings = selectedObjects
                                        .Select(selObj => new ObjectLink(selObj.ProjectGuid.ToString() + "_" + selObj.ProjectVersion + "_" + selObj.Type.ToString() + selObj.Id))
                                        .Select(handle => new CadHandle(handle.Handle));

                _CadDocument.CadApplication.ZoomIn(pointBoundings.Concat(houseBoundings), 5);
            }
            finally
            {
                _CadDocument.DocumentManager.UnLock(_CadDocument);
            }
        }


        ///<summary>
        ///Selects the specified <see cref="ITalrovelSelectedObject"/>s synchronously.
        ///</summary>
        void SelectObjectsDefault(IEnumerable<ITalrovelSelectedObject> dpniObjects)
        {
            // Unlike the filtering path, this locks without try/finally and applies no drawing
            // filter.
            _CadDocument.DocumentManager.Lock(_CadDocument);

            // Create selection and highlight.

            var markers = dpniObjects.Select(h => new ObjectLink(h.ProjectGuid.ToString() + "_" + h.ProjectVersion + "_" + h.Type.ToString() + h.Id));
            // The marker sequence is lazy and is built again each time CreateMarkers enumerates
            // it.
            CreateMarkers(markers.Select(h => new KeyValuePair<string, MarkerEntity>(h.Handle, new MarkerEntity(h.Handle))), CadDocument, new CancellationTokenSource());

            // The selection uses the same handle format as the markers, so selection and highlight
            // refer to the same entities. An empty input still calls SelectMarker with an empty
            // sequence.
            _CadDocument.SelectMarker( dpniObjects.Select(h => new ObjectLink(h.ProjectGuid.ToString() + "_" + h.ProjectVersion + "_" + h.Type.ToString() + h.Id)));

            _CadDocument.DocumentManager.UnLock(_CadDocument);
        }

        #region Open Documents

        IEnumerable<ITalrovelSelectedObject> GetActiveDwgDocumentDpniObjects(IEnumerable<ITalrovelSelectedObject> dpniObjects)
        {
            // Reuses the input when it is already a list. Otherwise it materializes it once, so
            // the Where below does not enumerate the source again.
            var dpniObjectsList = dpniObjects as IList<ITalrovelSelectedObject> ?? dpniObjects.ToList();

            // OfType<Guid> keeps only non-null GUID values. ToArray takes one snapshot of the
            // visible drawings for all checks.
            var documentsGuids = CadDocument.CadApplication.VisibleDocuments
                                     .Select(ds => ds.Guid)
                                     .OfType<Guid>()
                                     .ToArray();

            // Objects whose drawing is not visible are dropped; the result is lazy.
            return dpniObjectsList.Where(selectObject => documentsGuids.Contains(selectObject.DpniDocument.Guid));
        }

        IEnumerable<ITalrovelSelectedObject> GetOpenDwgDocumentsDpniObjects(IEnumerable<ITalrovelSelectedObject> dpniObjects)
        {
            var dpniObjectsList = dpniObjects as IList<ITalrovelSelectedObject> ?? dpniObjects.ToList();

            // Not materialized, so the application's document list is walked again for every
            // object checked.
            var openCadDocumentsGuids = _CadDocument.CadApplication.Documents
                                  .Where(doc => doc != null)
                                  .Select(doc => doc.Guid);

            return dpniObjectsList.Where(selectObject => openCadDocumentsGuids.Contains(selectObject.DpniDocument.Guid));
        }

        IEnumerable<ITalrovelSelectedObject> GetFirstDwgDocumentDpniObjects(IEnumerable<ITalrovelSelectedObject> dpniObjects)
        {
            // Iterator method, so none of this runs until the caller enumerates the result.
            var dpniObjectsList = dpniObjects as IList<ITalrovelSelectedObject> ?? dpniObjects.ToList();

            // Take the first document
            var firstDpniObject = dpniObjectsList.FirstOrDefault();
            if (firstDpniObject == null)
            {
                // An empty input yields nothing.
                yield break;
            }

            var firstObjectProjectGuid = firstDpniObject.DpniDocument.Guid;

            // If the first object's drawing GUID does not resolve to a host project, nothing is
            // yielded, even for other objects.
            var firstObjectProject = _talrovelBase.Projects.GetProjectFromGuid(firstObjectProjectGuid);
            if (firstObjectProject == null)
            {
                yield break;
            }

            // Select only open document

            if (!_CadDocument.CadApplication.IsDocumentOpen(firstObjectProjectGuid)) yield break;

            // Select all objects of this document

            var entity = dpniObjectsList.Where(item => item.DpniDocument.Guid == firstObjectProjectGuid);
            // Yields every object that shares the first object's drawing GUID, in input order.
            foreach (var item in entity)
            {
                yield return item;
            }
        }

        #endregion

        #region Set Document Properties

        void SetDocumentProperties()
        {
            // Not wrapped in try/finally, so an exception here leaves the document locked.
            _CadDocument.DocumentManager.Lock(_CadDocument);

            // Create document properties.

            _project = (_talrovelBase.Projects.ActiveProject ?? _talrovelBase.Projects.ActiveVersion);
            // Fresh properties replace any existing ones on the drawing.
            _CadDocument.DocumentProperties = new DocumentProperties(_project);
            _CadDocument.SetProperty(DocumentProperty.Creator, TalrovelCadSystemParameter.TalrovelBenutzerkuerzel);
            // Creator and modifier both get the current user's abbreviation, since the drawing is
            // new.
            _CadDocument.SetProperty(DocumentProperty.Modifier, TalrovelCadSystemParameter.TalrovelBenutzerkuerzel);

            // Get document settings from project

            _CadDocument.SetProperty(DocumentProperty.OffsetHeight, TalrovelCadSystemParameter.BezugspunktHw);
            // Offset height and tab sheet index come from the host system parameters, not from the
            // project object.
            _CadDocument.SetProperty(DocumentProperty.TabSheetIndex, TalrovelCadSystemParameter.TabSheetIndex);

            _CadDocument.DocumentManager.UnLock(_CadDocument);
        }

        ///<summary>
        ///Stellt die Zeichnungseinstellungen auf den Zeichnungstyp des aktiven Gewerks und das Projekt ein und speichert sie in der Zeichnung.
        ///</summary>
        void SetDrawingTypeSettings()
        {
            // Without an active trade the stored trade is left unchanged, and only the project
            // name is refreshed.
            if (AktivesGewerk != null) Settings.Gewerk = AktivesGewerk.Settings.Gewerk;
            Settings.ProjectName = TalrovelProjectName;
            DrawingSettingsViewModel.Settings = Settings;
            // Writes to the drawing without taking the document lock; StartNewDocument calls this
            // before its own locked save.
            Settings.Save(_CadDocument);
        }

        #endregion

        #endregion

        #region Event Handling

        void _CadDocument_DrawingActivated(object sender, EventArgs e)
        {
            IsActive = true;
        }

        void _CadDocument_DrawingClosed(object sender, EventArgs e)
        {
            IsActive = false;
        }

        void _CadApplication_DrawingActivated(object sender, EventArgs e)
        {
            // Runs for every drawing the application activates, but shows the notice only while
            // the bound drawing is the active one.
            if (_CadDocument.IsActive)
            {
                _talrovelBase.Services.StatusBar.SetTextAndShow(StatusBarPanel.ProjectToolbar, Resources.SendToBackWarning, StatusBarImage.Ok);
            }
        }

        void _CadApplication_DrawingClosed(object sender, EventArgs e)
        {
            // Setting standard focus:

            var wpfInteractor = _CadDocument.GetDwgDocument().GetWpfInteractor();
            // Skipped when no WPF interactor exists. GetDwgDocument itself must return a drawing
            // here.
            wpfInteractor?.StandardFocus();
        }

        /// <summary>
        /// Does not set e.Cancel, so this handler never stops the drawing from closing.
        /// </summary>
        void _CadDocument_DrawingClosing(object sender, CancelEventArgs e)
        {
            // Listeners hear ProjectClosed before the drawing is actually closed.
            var handler = ProjectClosed;
            if (handler != null) handler(this, EventArgs.Empty);

            // Setting standard focus:

            var wpfInteractor = _CadDocument.GetDwgDocument().GetWpfInteractor();
            wpfInteractor?.StandardFocus();
        }

        void _CadDocument_DrawingSaveAsRecoveryFile(object sender, DrawingSavedEventArgs e)
        {
        }

        void _cadDocument_DrawingSaved(object sender, DrawingSavedEventArgs e)
        {
            // Forwards the save arguments unchanged through the event aggregator to other
            // subscribers.
            _eventAggregator.GetEvent<DrawingSavedEvent>().Publish(e);

            // Setting standard focus:

            var wpfInteractor = _CadDocument.GetDwgDocument().GetWpfInteractor();
            wpfInteractor?.StandardFocus();
        }

        void _talrovelBase_ActiveProjectChanged(Talrovel.Interface.ProjectServices.Project project)
        {
            // Refreshes only the project name and does not save it into the drawing. Reassigning
            // lets the settings view model pick up the change.
            Settings.ProjectName = TalrovelProjectName;
            DrawingSettingsViewModel.Settings = Settings;
        }

        void _talrovelBase_CloseDialog(int ModulID, DpniDialog dialogName)
        {
            // Both parameters are ignored. Any closed dialog saves the drawing's properties.
            _CadDocument.SaveDocumentProperties();

            // Setting standard focus:

            var wpfInteractor = _CadDocument.GetDwgDocument().GetWpfInteractor();
            wpfInteractor?.StandardFocus();
        }

        void _project_ModifyChanged(object sender, EventArgs e)
        {
            // Setting standard focus:

            var wpfInteractor = _CadDocument.GetDwgDocument()?.GetWpfInteractor();
            wpfInteractor?.StandardFocus();
        }

        void _project_SelectObjects(int ModulID)
        {
            // Setting standard focus:

            var wpfInteractor = _CadDocument.GetDwgDocument().GetWpfInteractor();
            wpfInteractor?.StandardFocus();
        }

        #endregion

        void AddReferenz()
        {
            // Each library entry maps a project to a list of strings whose first element is
            // compared with a project GUID.
            var versions = TalrovelBase.Projects.GetProjectLibrary();

            Project project = null;
            foreach (var t in versions.Keys)
            {
                string guid = versions[t][0];

                // _project must be set. Every entry is checked, so the last matching project wins,
                // and project stays null when none matches.
                if (guid == _project.Guid.ToString()) project = t;
            }

            ProjectSymbolLibrary symbolObject = null;

            foreach (var s in ProjectSymbolManager.Instance.AvailableLibraryInProject(project))
            {
                // Picks the last library that is both valid and insertable; with none, the method
                // stops below.
                if (s.IsValid && s.IsInsertable) symbolObject = s;
            }

            if (symbolObject == null) return;

            // Path and file name are joined with no separator, so Path must already end with one.
            // For example, "lib/" and "s.dwg" give "lib/s.dwg".
            var symbolMaster = String.Format("{0}{1}", symbolObject.Path, symbolObject.FileName);

            CadDocument.InsertReference(symbolMaster, false);

            // Runs after the reference is inserted, so the command sees the new reference.
            CadDocument.DocumentManager.SendCommand("AddDwgRefToMaster");
        }

        void ExecuteCommandString(string cmd)
        {
            // The string is passed on without checks, so callers decide exactly what runs in the
            // drawing.
            _CadDocument.SendCommand(cmd);
        }


        #region The tool bar of the pipe-network trades

        IHaustechnikContext _haustechnikContext;
        SnapManager _snapManager;

        ///<summary>
        ///Die Werkzeugleiste eines Gewerks des Rohrnetzes in der Registerkarte der Haustechnik: für den Kontext, mit dem
        ///Fangmodus und den Funktionen des Gewerks (z.B. der Rohrnetzberechnung).
        ///</summary>
        public HaustechnikToolbarViewModel(IHaustechnikContext haustechnikContext, SnapManager snapManager, IGewerkFunction gewerkFunction)
        {
            _haustechnikContext = haustechnikContext;
            _snapManager = snapManager;
            GewerkFunction = gewerkFunction;
            // Accepts a null context, in which case document and base stay null.
            _CadDocument = haustechnikContext == null ? null : haustechnikContext.ActiveDocument;
            HaustechnikTabViewModel = new HaustechnikTabViewModel("Haustechnik");
            // Creates no trades, settings load or commands. Gewerke stays empty and Settings stays
            // Default unless something is added later.
            RohrnetzRibbonGroupViewModel = new RohrnetzRibbonGroupViewModel();
            // wie der Standardkonstruktor: das Talrovel-Programm und die Einstellungen der Zeichnung
            _talrovelBase = haustechnikContext == null ? null : haustechnikContext.GetRequiredService<ITalrovelBase>();
            // The settings view model is created here as in the default constructor, but only
            // after the base has been resolved from the context.
            DrawingSettingsViewModel = new DrawingSettingsViewModel(TalrovelBase, Project);
        }

        ///<summary>
        ///Hängt die Werkzeugleiste an das aktive Dokument des Studios: wird eine Zeichnung aktiv, bekommt sie sie.
        ///</summary>
        public void FollowActiveDocument(ZalroZo.Services.IProjectServices projectServices)
        {
            _projectServices = projectServices;
            // From now on, each active-document change may rebind the toolbar through Initialize.
            _projectServices.ActiveDocumentChanged += Projects_ActiveDocumentChanged;
        }

        ///<summary>
        ///Die Registerkarte der Haustechnik im Menüband.
        ///</summary>
        public HaustechnikTabViewModel HaustechnikTabViewModel { get; private set; }

        ///<summary>
        ///Die Gruppe des Rohrnetzes in der Registerkarte.
        ///</summary>
        public RohrnetzRibbonGroupViewModel RohrnetzRibbonGroupViewModel { get; private set; }

        ///<summary>
        ///Die Funktionen des Gewerks, für das die Werkzeugleiste angelegt ist.
        ///</summary>
        public IGewerkFunction GewerkFunction { get; private set; }

        #endregion
    }
}
