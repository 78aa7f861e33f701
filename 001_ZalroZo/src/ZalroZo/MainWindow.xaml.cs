/*
 * Main studio window, built by the Unity container. Its constructor wraps the docking control,
 * wires the status bar and registers the docking wrapper, progress indicator, view container
 * factory, tool view manager and toolbar manager into the container so other code can resolve
 * them. When the plugin service raises ApplicationStartup, the toolbars are built from
 * configuration files, plugin commands, plugin menu entries and toolbar-context attributes. The
 * tool views are then created and the saved "Default" layout is applied. Each document added to
 * DocumentsContainer gets its own DocumentView; project changes update the title and hook close
 * checks; closing stores the current layout as "Default".
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using Talrovel.Services;
using Talrovel.Services.Plugins;
using Talrovel.Services.UserInterface;
using ZalroZo.Engine;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine.DocumentModel;
using ZalroZo.Engine.Extensions.System.Type;
using ZalroZo.Engine.Infos;
using ZalroZo.Services;
using ZalroZo.UI.WPF;
using ZalroZo.UI.WPF.Services.Docking;
using ZalroZo.UI.WPF.ViewModels;
using ZalroZo.UI.WPF.Views;
using ZalroZo.UI.WPF.Views.Container;
using ZalroZo.UI.WPF.Views.Intern;
using Talrovel.Util.ToolBars;
using Talrovel.Util.ToolBars.Commands;
using Talrovel.Util.ToolBars.ToolBarControls;
using ZalroZo.Engine.PluginModel.Menu;
using Unity;
using Telerik.Windows.Controls.Docking;
using Label = System.Windows.Controls.Label;
using Microsoft.Win32;

namespace ZalroZo
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        #region Fields (13)

        private readonly IPluginService _PluginService;
        /// <summary>
        /// Taken from the view model in the constructor and replaceable through SetStatusBar.
        /// </summary>
        private IStatusBar _statusBar;
        private readonly IApplicationInfo _applicationInfo;
        private readonly IProjectServices _ProjectServices;
        private readonly DockManagerWrapper _dockingManager;
        private readonly ToolViewManager _toolViews;
        private readonly IViewContainerFactory _viewContainerFactory;
        private readonly ToolBarManager _ToolBarManager;
        private bool _fullScreenMode;
        private readonly IUnityContainer _UnityContainer;
        /// <summary>
        /// Set by TryLoadToolBarItems once its queued run has happened.
        /// </summary>
        private bool _toolBarsLoaded;
        private WindowState _oldWindowState;

        #endregion Fields

        #region Properties (6)

        /// <summary>
        /// Static access through Instance: it throws NullReferenceException before any MainWindow
        /// has been constructed, and otherwise returns the wrapper of the latest one.
        /// </summary>
        public static DockManagerWrapper DockingManager 
        {
            get { return Instance._dockingManager; }
        }

        /// <summary>
        /// Set near the end of construction, after the container registrations, to the most
        /// recently built window.
        /// </summary>
        public static MainWindow Instance
        {
            get; private set; 
        }

        /// <summary>
        /// Points to the LayoutList singleton, which the constructor first touches once the docking
        /// wrapper is registered.
        /// </summary>
        public static LayoutList LayoutList
        {
            get; private set;
        }

        public bool FullScreenMode
        {
            get { return _fullScreenMode; }
            // The setter does not compare with the current value: each true captures the present
            // layout again before auto-hiding, and each false reloads the last capture.
            set
            {
                _fullScreenMode = value;
                if (value)
                {
                    LayoutList.EnableFullScreenLayout();
                    // Makes WPF query CanExecute again, so commands whose state depends on the
                    // mode update.
                    CommandManager.InvalidateRequerySuggested();
                }
                else
                {
                    LayoutList.DisableFullScreenLayout();
                    CommandManager.InvalidateRequerySuggested();
                }
            }
        }

        private string ToolBarConfigurationFilename
        {
            // Relative paths resolve against the current directory of the process. The base
            // configuration is read before toolbar initialization and the user configuration after
            // it.
            get { return @"ToolBars\ToolBarConfiguration.xml"; }
        }

        private string ToolBarUserConfigurationFilename
        {
            get { return @"ToolBars\ToolBarUserConfiguration.xml"; }
        }

        public ToolViewManager ToolViews => _toolViews;

        internal MainWindowViewModel ViewModel
        {
            get; private set;
        }
        #endregion Properties

        #region Constructors (1)

        public MainWindow(MainWindowViewModel mainWindowViewModel, IProjectServices projectServices,
            IApplicationInfo applicationInfo, IPluginService pluginService, IUnityContainer unityContainer)
            : base(false, true)
        {
            // Runs first because the named XAML elements used below (StatusBarControl, Docking,
            // ProgressMessageEntry, MainToolBarPanel, _MainWindow, SplashScreen) exist only after
            // it.
            InitializeComponent();
            ViewModel = mainWindowViewModel;
            _ProjectServices = projectServices;
            _ProjectServices.ActiveProjectChanged += Projects_ActiveProjectChanged;
            _applicationInfo = applicationInfo;
            _statusBar = mainWindowViewModel.StatusBarViewModel;
            StatusBarControl.StatusBarViewModel = _statusBar;
            _dockingManager = new DockManagerWrapper(Docking);
            _dockingManager.ActiveDocumentViewChanged += _dockingManager_ActiveEditorChanged;
            // Instances registered here are returned to every later Resolve on this container.
            unityContainer.RegisterInstance<IDockingManager>(_dockingManager);
            unityContainer.RegisterInstance<IProgressIndicator>(ProgressMessageEntry);
            // The cast requires the running Application to implement IDocumentHostApplication, as
            // StudioApplication does.
            _viewContainerFactory = new DefaultViewContainerFactory(_dockingManager, (IDocumentHostApplication)Application.Current);
            unityContainer.RegisterInstance<IViewContainerFactory>(_viewContainerFactory);
            // Only additions are handled; see Documents_CollectionChanged.
            DocumentsContainer.Instance.CollectionChanged += Documents_CollectionChanged;
            _toolViews = new ToolViewManager(_dockingManager, projectServices);
            unityContainer.RegisterInstance(_toolViews);
            _ToolBarManager = new ToolBarManager() { TopPlacedToolBarPanel = MainToolBarPanel };
            unityContainer.RegisterInstance(_ToolBarManager);
            _PluginService = pluginService;
            _UnityContainer = unityContainer;

            Instance = this;
            // The singleton's constructor fetches an IDockingManager and loads the saved layouts,
            // so it is touched only after the wrapper has been registered.
            LayoutList = LayoutList.Instance;

            _MainWindow.Closed += _MainWindow_Closed;

            // Plugins must already be loaded for their resource dictionaries to be merged here.
            LoadGlobalResources();

            HideSplashScreen();
            SetTitle(null);

            // The toolbars and tool views are built only when these events fire, not in the
            // constructor.
            _PluginService.ApplicationStartup += StudioEngine_PluginsLoaded;
            _PluginService.EditorStartup += StudioEngine_PluginsStarted;
        }
        #endregion Constructors

        #region Methods (34)

        // Public Methods (1)

        public void SaveToolbarConfiguration()
        {
            // File.Create truncates an existing file; the ToolBars folder must exist under the
            // current directory.
            using (Stream stream = File.Create(ToolBarUserConfigurationFilename))
            {
                _ToolBarManager.SaveConfiguration(stream);
            }
        }
        #endregion Methods

        private void CommandSwitchFullScreen_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Bound to the full-screen command; the property setter does the layout switch.
            FullScreenMode = !FullScreenMode;
        }

        private bool ContainsModifiedDocuments(DocumentBase doc)
        {
            // Depth-first check that is true if this document or any descendant is modified, and
            // Any stops at the first hit. For example, an unmodified root whose grandchild is
            // modified gives true.
            if (doc.IsModified)
            {
                return true;
            }
            return doc.ChildDocuments.Any(ContainsModifiedDocuments);
        }

        private void CreateToolViews()
        {
            // Projektexplorer docks left and all other tool views at the bottom;
            // StudioEngine_PluginsLoaded calls this before applying the saved "Default" layout.
            _toolViews.Create<ProjectExplorerView>(
                "Projektexplorer",
                PaneLocation.Left,
                "Projektexplorer");
            _toolViews.Create<OutputSignalView>(
                "Signalausgang",
                PaneLocation.Bottom,
                "Signalausgang");
            _toolViews.Create<MessageLogView>(
                "Message Log",
                PaneLocation.Bottom,
                "MessageLogView");
            _toolViews.Create<ProgramCodeView>(
                "ProgramCodeView",
                initialLocation: PaneLocation.Bottom,
                toolTip: "ProgramCodeView");
            _toolViews.Create<EventView>(
                "EventView",
                initialLocation: PaneLocation.Bottom,
                toolTip: "EventView");
            _toolViews.Create<DebugView>(
                "DebugView",
                initialLocation: PaneLocation.Bottom,
                toolTip: "DebugView");
            _toolViews.Create<BreakpointView>(
                "BreakpointView",
                initialLocation: PaneLocation.Bottom,
                toolTip: "BreakpointView");
            _toolViews.Create<CallStackView>(
                "CallStackView",
                initialLocation: PaneLocation.Bottom,
                toolTip: "CallStackView");
            _toolViews.Create<ExecutionTraceView>(
                "ExecutionTraceView",
                initialLocation: PaneLocation.Bottom,
                toolTip: "ExecutionTraceView");
            _toolViews.Create<ActionSequenceExecutionTraceView>(
                "ActionSequenceExecutionTraceView",
                initialLocation: PaneLocation.Bottom,
                toolTip: "ActionSequenceExecutionTraceView");
            _toolViews.Create<RelayControlView>(
                "RelayControlView",
                initialLocation: PaneLocation.Bottom,
                toolTip: "RelayControlView");
            _toolViews.Create<CommandView>(
                "CommandView",
                initialLocation: PaneLocation.Bottom,
                toolTip: "CommandView");
            _toolViews.Create<ModulesView>(
                "ModulesView",
                initialLocation: PaneLocation.Bottom,
                toolTip: "ModulesView");
            _toolViews.Create<StateMachineMenuView>(
                "StateMachineMenuView",
                initialLocation: PaneLocation.Bottom,
                toolTip: "StateMachineMenuView");
            _toolViews.Create<TestsView>(
                "TestsView",
                initialLocation: PaneLocation.Bottom,
                toolTip: "TestsView");
            _toolViews.Create<FieldInspectorView>(
                "FieldInspectorView",
                initialLocation: PaneLocation.Bottom,
                toolTip: "FieldInspectorView");
            _toolViews.Create<XmlValidationView>(
                "XmlValidationView",
                initialLocation: PaneLocation.Bottom,
                toolTip: "XmlValidationView");
            _toolViews.Create<BuildView>(
                "BuildView",
                initialLocation: PaneLocation.Bottom,
                toolTip: "BuildView");
            _toolViews.Create<ImageView>(
                "LiveImageView",
                initialLocation: PaneLocation.Bottom,
                toolTip: "LiveImageView");
            _toolViews.Create<LibraryView>(
                "LibraryView",
                initialLocation: PaneLocation.Bottom,
                toolTip: "ComponentsView");
            _toolViews.Create<ProgramLogView>(
                "ProgramLogView",
                initialLocation: PaneLocation.Bottom,
                toolTip: "ProgramLogView");
            _toolViews.Create<ModuleView>(
                "MedulesView",
                initialLocation: PaneLocation.Bottom,
                toolTip: "MedulesView");
            _toolViews.Create<GlobalVariablesView>(
                "GlobalVariablesView",
                initialLocation: PaneLocation.Bottom,
                toolTip: "GlobalVariablesView");
            _toolViews.Create<ModuleGlobalVariablesView>(
                "ModuleGlobalVariablesView",
                initialLocation: PaneLocation.Bottom,
                toolTip: "ModuleGlobalVariablesView");
            _toolViews.Create<ProgramSimulationEnvironment>(
                "ProgramSimulationEnvironment",
                initialLocation: PaneLocation.Bottom,
                toolTip: "ProgramSimulationEnvironment");
        }

        /// <summary>
        /// Zeigt jedes geöffnete Dokument in einer Dokument-View im Dokumentbereich des DockingManagers.
        /// </summary>
        private void Documents_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Removals and resets carry no NewItems and are ignored. Each added document gets its
            // own view, and EditForm links the document back to that view.
            foreach (DocumentBase document in e.NewItems ?? new DocumentBase[0])
            {
                var view = new DocumentView { ViewContainerFactory = _viewContainerFactory };
                view.EditDocument(document);
                document.EditForm = view;
                view.Show();
            }
        }

        private void HideSplashScreen()
        {
            SplashScreen.Visibility = Visibility.Collapsed;
        }

        private void Instance_ControlCreated(object sender, ControlCreatedEventArgs e)
        {
            Type t = e.Control.GetType();

            // Collects the plugin types matching the pattern "%DialogView" with their
            // ToolbarContext attributes, inherited ones included; the query is built again for
            // each created control.
            IEnumerable<Tuple<Type, IEnumerable<ToolbarContextAttribute>>> x = from type in _PluginService.TypesWithName("%DialogView")
                                                                               let contexts = type.GetCustomAttributes(typeof(ToolbarContextAttribute), true).Cast<ToolbarContextAttribute>()
                                                                               select Tuple.Create(type, contexts);
            // Keeps the plugin types for which IsImplementorOf holds against the control's runtime
            // type, and adds one context name per attribute found on them.
            foreach (string s in (from d in x where d.Item1.IsImplementorOf(t) select d).SelectMany(d => d.Item2).Select(c => c.Name))
            {
                e.ControlCollection.Add(s);
            }
        }

        private void Instance_InitializeToolbarSets(object sender, EventArgs e)
        {
            IEnumerable<Tuple<Type, IEnumerable<ToolbarContextAttribute>>> x = from type in _PluginService.TypesWithName("%DialogView")
                                                                               let contexts = type.GetCustomAttributes(typeof(ToolbarContextAttribute), true).Cast<ToolbarContextAttribute>()
                                                                               select Tuple.Create(type, contexts);
            foreach (var m in from t in x.SelectMany(c => c.Item2) select new { Name = t.Name })
            {
                // The name check keeps an existing set from being added twice; new sets go to the
                // top horizontal location.
                if (!_ToolBarManager.ToolBarSets.Contains(m.Name))
                {
                    _ToolBarManager.ToolBarSets.Add(new ToolBarSet(m.Name, ToolBarLocation.HorizontalTop));
                }
            }
        }

        private void LoadGlobalResourceDictionary(Assembly assembly)
        {
            // Assemblies without a GlobalResourceDictionary.xaml resource, or with an empty one,
            // are skipped; the stream serves only this check.
            Stream resourcestream = assembly.GetManifestResourceStream("GlobalResourceDictionary.xaml");
            if (resourcestream != null)
            {
                StreamReader xamlstream = new StreamReader(resourcestream);
                if (xamlstream.Peek() < 0)
                {
                    return;
                }
                ResourceDictionary dict = new ResourceDictionary();
                // The dictionary itself is loaded through a pack URI from the assembly's component
                // resources, addressed by the assembly's short name.
                dict.Source = new Uri(
                    "pack://application:,,,/" + assembly.ShortName() + ";component/GlobalResourceDictionary.xaml");
                // the application's: the views of the view models are found in the dialogs' windows too
                Application.Current.Resources.MergedDictionaries.Add(dict);
            }
        }

        private void LoadGlobalResources()
        {
            _PluginService.LoadedAssemblies.ForEach(LoadGlobalResourceDictionary);
        }

        private void LoadToolBarItems()
        {
            // The base configuration, if present, is loaded before the handlers, registrations and
            // Initialize.
            if (File.Exists(ToolBarConfigurationFilename))
            {
                _ToolBarManager.LoadConfiguration(ToolBarConfigurationFilename);
            }
            // The handlers are attached before any registration and before Initialize.
            _ToolBarManager.ControlCreated += Instance_ControlCreated;
            _ToolBarManager.InitializeToolbarSets += Instance_InitializeToolbarSets;
            RegisterResolvedDialogsAndViews();
            RegisterStudioCommandsAsToolBarButtons();
            // Each top-level menu group starts its own path, named after the group.
            foreach (MenuGroup menuTab in ApplicationCore.Current.MainMenu.Groups)
            {
                RegisterPluginMenuItems(menuTab, menuTab.Name);
            }
            RegisterToolbarContexts();
            _ToolBarManager.TopPlacedToolBarPanel = MainToolBarPanel;
            _ToolBarManager.Initialize();
            // the user's layout is laid onto the toolbars in their trays, which exist once initialized
            if (File.Exists(ToolBarUserConfigurationFilename))
            {
                _ToolBarManager.LoadConfiguration(ToolBarUserConfigurationFilename);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // With Alt held, WPF reports the key as Key.System and puts the real key in SystemKey;
            // Alt+2 with no other modifier is marked handled after the base processing.
            if (e.SystemKey == Key.D2 && e.KeyboardDevice.Modifiers == ModifierKeys.Alt)
            {
                e.Handled = true;
            }
        }

        private void Project_Closing(object sender, CancelEventArgs e)
        {
            IProject project = (IProject)sender;
            // If the close command cannot run, the close is cancelled; otherwise the command runs
            // and the toolbar layout is saved to the user configuration file.
            if (!project.CloseCommand.CanExecute(null))
            {
                e.Cancel = true;
                return;
            }
            project.CloseCommand.Execute(null);
            SaveToolbarConfiguration();
        }

        private void Project_DocumentClosing(object sender, CancelEventArgs e)
        {
            DocumentBase doc = (DocumentBase)sender;
            // A document with CanClose false stays open, and the user is told by title that
            // another document references it.
            if (doc.CanClose)
            {
                return;
            }
            e.Cancel = true;
            MessageBox.Show(
                "Dokument " + doc.Title
                + " kann nicht gelöscht werden, da es von einem anderen Dokument referenziert wird.");
        }

        private void Projects_ActiveProjectChanged(object sender, ProjectEventArgs e)
        {
            // Handlers are hooked on each newly active project and the title shows its FullName;
            // with no project the plain title is set.
            if (e.NewProject != null)
            {
                e.NewProject.Closing += Project_Closing;
                e.NewProject.DocumentClosing += Project_DocumentClosing;
                SetTitle(e.NewProject.FullName);
            }
            else
            {
                SetTitle(null);
            }
        }

        private void RegisterResolvedDialogsAndViews()
        {
            // Instances are resolved only to read their runtime types; any model or view type with
            // ControlNameAttribute, inherited ones included, is registered as a toolbar control
            // type.
            IEnumerable<Type> resolved_dialogs =
                from t in _UnityContainer.ResolveAll<IModel>()
                where t.GetType().HaveCustomAttributes(typeof(ControlNameAttribute), true)
                select t.GetType();
            foreach (Type type in resolved_dialogs)
            {
                _ToolBarManager.RegisterControlType(type);
            }
            var ViewTypes =
                from t in _UnityContainer.ResolveAll<IView>()
                where t.GetType().HaveCustomAttributes(typeof(ControlNameAttribute), true)
                select t.GetType();
            foreach (Type type in ViewTypes)
            {
                _ToolBarManager.RegisterControlType(type);
            }
        }

        private void RegisterStudioCommandsAsToolBarButtons()
        {
            // Reads the CommandRegistrationAttribute of each plugin type that carries one; only
            // Visible ones become buttons.
            IEnumerable<CommandRegistrationAttribute> buttons = from type in _PluginService.Types
                                                                where
                                                                    type.HaveCustomAttributes(
                                                                        typeof(CommandRegistrationAttribute), true)
                                                                select
                                                                type.GetCustomAttributeExt<CommandRegistrationAttribute>(
                                                                    true);
           foreach (CommandRegistrationAttribute button in buttons.Where(x => x.Visible))
            {
                // The command is created from the attribute's CommandType, not from the annotated
                // type, and anything that is not an IResourceBasedCommand is skipped.
                IResourceBasedCommand command = ClrActivator.CreateInstance(button.CommandType) as IResourceBasedCommand;
                if (command != null)
                {
                    // The button text is localized from the attribute's Text; the group, control
                    // name and Enabled flag come from the attribute unchanged.
                    _ToolBarManager.RegisterControlType(
                        command.CreateToolBarControl(),
                        button.ButtonGroup,
                        button.ControlName,
                        _UnityContainer.Resolve<IStudioPartLocalizer>().GetLocalizedString(button.Text),
                        button.Enabled);
                }
            }
        }

        /// <summary>
        /// Meldet die Einträge, die die Plugins im Hauptmenü angelegt haben, als Schaltflächen an: jede Gruppe wird
        /// ein Untermenü (Registerkarte/Gruppe/...), jeder Eintrag führt den Befehl seines Plugins aus.
        /// </summary>
        private void RegisterPluginMenuItems(MenuGroup menuGroup, string groupPath)
        {
            foreach (MenuEntry entry in menuGroup.Items)
            {
                // Copied so the lambdas capture the command present at registration. The button
                // asks CanExecute and calls Execute with null, and every such button starts
                // enabled.
                ICommand command = entry.Command;
                // Example: tab "Tools" with group "Export" holding entry "Run" gives group
                // "Tools/Export", control name "Tools/Export/Run" and text "Run".
                _ToolBarManager.RegisterControlType(
                    new ToolBarButton { FullCommand = new Command(() => command.Execute(null), () => command.CanExecute(null)) },
                    groupPath,
                    groupPath + "/" + entry.Name,
                    entry.Name,
                    true);
            }
            foreach (MenuGroup group in menuGroup.Groups)
            {
                // The recursion appends each subgroup name with "/", to any depth.
                RegisterPluginMenuItems(group, groupPath + "/" + group.Name);
            }
        }

        private void RegisterToolbarContexts()
        {
            // Takes plugin types matching "%View" with at least one ToolbarContext attribute; each
            // attribute adds a set without the duplicate check that Instance_InitializeToolbarSets
            // makes.
            IEnumerable<Tuple<Type, IEnumerable<ToolbarContextAttribute>>> x = from type in _PluginService.TypesWithName("%View")
                                                                               let contexts = type.GetCustomAttributes(typeof(ToolbarContextAttribute), true).Cast<ToolbarContextAttribute>()
                                                                               where contexts.Count() > 0
                                                                               select Tuple.Create(type, contexts);
            foreach (var z in x)
            {
                foreach (ToolbarContextAttribute attribute in z.Item2)
                {
                    _ToolBarManager.ToolBarSets.Add(new ToolBarSet(attribute.Name, ToolBarLocation.HorizontalTop));
                }
            }
        }

        internal void SetStatusBar(System.Windows.Controls.Primitives.StatusBar statusBar)
        {
            // If the control does not implement IStatusBar, the as-cast leaves _statusBar null,
            // and the later StatusText writes throw.
            _statusBar = statusBar as IStatusBar;
        }

        private void SetTitle(string projectname)
        {
            string productVersion = _applicationInfo.ApplicationInformation.Version;
            string productDate = _applicationInfo.ApplicationInformation.BuildDate;
            string productCulture = _applicationInfo.ApplicationInformation.Culture;
            string studioAuthor = _applicationInfo.ApplicationInformation.Author;
            // Example: Version "2.0", BuildDate "b", Culture "de", Author "a" and project "P" give
            // "ZalroZo 2.0 (b)de a  [P]", with two spaces before the bracket.
            var title = "ZalroZo " + productVersion + " (" + productDate +")"+productCulture+" "+ studioAuthor+" ";
            if(projectname != null)            {
                title = title + " [" + projectname + "]";
            }

            _MainWindow.Title = title;
        }

        private void StudioEngine_PluginsLoaded(object sender, EventArgs e)
        {
            Debug.WriteLine("Plugins loaded Thread ID" + System.Threading.Thread.CurrentThread.ManagedThreadId);

            // Copies the reflection log lines of each plugin type into the message log as info
            // entries, passing the type name along with each line.
            _PluginService.Types.ToList().ForEach(
                type => _PluginService.ReflectionLogger[type.ToString()].ForEach(
                    result => _ProjectServices.MessageLog.AddInfo(type.ToString(), result)));

            _statusBar.StatusText = "Plugins loaded";
            // Order matters: toolbars come first, then tool views, so the views exist when the
            // "Default" layout saved at the last close is loaded.
            LoadToolBarItems();
            CreateToolViews();
            if (LayoutList.ContainsKey("Default"))
            {
                LayoutList.SetLayout("Default");
            }
            _statusBar.StatusText = "Hardware Components Search";
            // Queued rather than called, so TryLoadToolBarItems runs after this handler returns,
            // when the dispatcher reaches Render priority.
            Dispatcher.BeginInvoke(new Func<object, bool>(TryLoadToolBarItems), DispatcherPriority.Render, null);
        }

        private void StudioEngine_PluginsStarted(object sender, EventArgs e)
        {
            // Debug.WriteLine calls take effect only in DEBUG builds.
            Debug.WriteLine("Plugins started Thread ID" + System.Threading.Thread.CurrentThread.ManagedThreadId);
            _statusBar.StatusText = "Plugins started";
        }

        private bool TryLoadToolBarItems(object obj)
        {
            // The parameter exists only to match Func<object, bool>; the return value becomes the
            // dispatcher operation's result.
            MessageLogger.WriteLog(LogMessageTypes.ExecutingInfo, "LoadToolBarItems started.");

            _toolBarsLoaded = true;
            return true;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Written to disk by SaveCurrentLayout and applied again at the next startup by
            // StudioEngine_PluginsLoaded.
            LayoutList.SaveCurrentLayout("Default");

        }

        private void _MainWindow_Closed(object sender, EventArgs e)
        {
            // Detaching these handlers stops the window and project services from calling into the
            // closed window; the view model is then disposed.
            if (_MainWindow != null)
            {
                _MainWindow.Closed -= _MainWindow_Closed;
            }

            _dockingManager.ActiveDocumentViewChanged -= _dockingManager_ActiveEditorChanged;

            _ProjectServices.ActiveProjectChanged -= Projects_ActiveProjectChanged;
            if (ViewModel != null)
            {
                ViewModel.Dispose();
            }
        }

        private void _dockingManager_ActiveEditorChanged(object sender, ViewEventArgs<DocumentView> e)
        {
            // Forwards the newly active document view to the view model.
            ViewModel.DockingManagerActiveEditorChanged((DocumentView)e.View);
        }
    }
}
