/*
 * Keeps a single process-wide registry for the toolbar framework: trays by ID, toolbar controls by
 * button ID, context types and the toolbar sets, one of which is active. Keyboard handling, menu
 * creation and saving the layout all read the active set, so ActiveToolbarSet must be assigned
 * before HandleKey, GetMenuItems or SaveConfiguration run. OnInitializeToolbarSets raises
 * InitializeToolbarSets and then creates the dialog windows that the Show methods open, so it must
 * run before those are called. SaveConfiguration writes each non-empty tray's toolbar layout into
 * a UserSettings document, and LoadConfiguration reads that same shape back into trays already
 * registered through AddToolBarTray.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;
using System.Xml.Linq;
using Talrovel.Services;
using Talrovel.Util.ToolBars.Dialogs;
using Talrovel.Util.ToolBars.ToolBarControls;
using Talrovel.Util.ToolBars.ToolBarItems;

namespace Talrovel.Util.ToolBars
{
    /// <summary>
    /// Manager class for toolbars.
    /// </summary>
    public partial class ToolBarManager : DependencyObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Every constructor call sets this field, so it always refers to the newest manager;
        /// Instance only creates a manager when none has been built yet.
        /// </summary>
        static ToolBarManager _instance;
        CommandBrowser _commandBrowser;
        ToolBarEditor _toolBarEditor;
        ToolBarSetEditor _toolBarSetEditor;
        ToolbarSet _activeToolbarSet;
        /// <summary>
        /// Keyed by the tray's own ID; AddToolBarTray throws when a second tray has the same ID.
        /// </summary>
        readonly Dictionary<string, TalrovelToolBarTray> _toolBarTrays;
        /// <summary>
        /// Keyed by the ID of the control's Button; only the first control registered for an ID is
        /// kept.
        /// </summary>
        readonly Dictionary<string, ToolBarControl> _toolBarControls;
        readonly Dictionary<string, Type> _toolbarContexts;
        readonly ObservableCollection<ToolbarSet> _toolBarSets;
        object _toolBarContext;

        /// <summary>
        /// Singleton instance of the manager.
        /// </summary>
        public static ToolBarManager Instance
        {
            get { return _instance ?? (_instance = new ToolBarManager()); }
        }

        /// <summary>
        /// Currently active toolbar set used to get the interface menus and toolbars.
        /// </summary>
        public ToolbarSet ActiveToolbarSet
        {
            get { return _activeToolbarSet; }
            // Unlike ToolBarContext, this setter raises ActiveToolbarSetChanged on every
            // assignment, even when the same set or null is assigned again.
            internal set
            {
                _activeToolbarSet = value;
                if (ActiveToolbarSetChanged != null)
                    ActiveToolbarSetChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The UI context can limit the display of certain toolbar items if the context type does not match.
        /// </summary>
        public object ToolBarContext
        {
            get { return _toolBarContext; }
            set
            {
                // On object operands this is reference equality, so a boxed value equal to the
                // current one but in a new box still counts as a change and raises
                // ToolBarContextChanged.
                if (_toolBarContext == value) return;
                _toolBarContext = value;
                OnToolBarContextChanged();
            }
        }

        public IDictionary<string, ToolBarControl> ToolBarControls
        {
            get { return _toolBarControls; }
        }

        /// <summary>
        /// UI toolbar trays where toolbars can be docked to.
        /// </summary>
        public IDictionary<string, TalrovelToolBarTray> ToolBarTrays
        {
            get { return _toolBarTrays; }
        }

        /// <summary>
        /// Context types to limit available items for a given context.
        /// </summary>
        public IDictionary<string, Type> ToolbarContexts
        {
            get { return _toolbarContexts; }
        }

        /// <summary>
        /// All toolbar sets defined for the application. The active toolbar set is determined by 
        /// the ActiveToolbarSet property.
        /// </summary>
        public ICollection<ToolbarSet> ToolbarSets
        {
            get { return _toolBarSets; }
        }

        #region Event: public event EventHandler<ControlCreatedEventArgs> ControlCreated

        public event EventHandler<ControlCreatedEventArgs> ControlCreated;

        /// <summary>
        /// Returns the same args object the handlers received, so the caller can read anything a
        /// handler changed on it; with no subscribers the new args come back untouched.
        /// </summary>
        internal ControlCreatedEventArgs OnControlCreated(Type controlType, object control)
        {
            var handler = ControlCreated;
            var args = new ControlCreatedEventArgs(controlType, control);
            if (handler != null)
                handler(this, args);
            return args;
        }

        #endregion

        public event EventHandler ActiveToolbarSetChanged;

        public event EventHandler InitializeToolbarSets;

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler ToolBarContextChanged;

        /// <summary>
        /// Empties all four registries, unlike ResetToolbarSets, which keeps trays and context
        /// types; ActiveToolbarSet keeps its value. Both methods also set
        /// ToolbarSetManager.Instance.IsInitialized to false.
        /// </summary>
        public void Clear()
        {
            _toolBarControls.Clear();
            _toolBarSets.Clear();
            _toolBarTrays.Clear();
            _toolbarContexts.Clear();
            ToolbarSetManager.Instance.IsInitialized = false;

        }

        /// <summary>
        /// Get-or-create by ID: two calls with "Default" return the same set, and only the first
        /// call adds it to ToolbarSets. The set is not made active here.
        /// </summary>
        public ToolbarSet CreateToolbarSet(string id)
        {
            var set = _toolBarSets.FirstOrDefault(ts => ts.ID == id);
            if (set == null)
            {
                set = new ToolbarSet
                          {
                              ID = id
                          };
                _toolBarSets.Add(set);
            }
            return set;
        }

        /// <summary>
        /// Because CreateToolbarSet reuses an existing set, a second call with the same ID passes
        /// the already-filled set to AddToolBarControlsTo again.
        /// </summary>
        public ToolbarSet CreateToolbarSetFromToolBarControls(string id)
        {
            var ts = CreateToolbarSet(id);
            AddToolBarControlsTo(ts);
            return ts;
        }

        /// <summary>
        /// Uses only ToolBarButton entries of the active set's main menu whose ID is in menuIds, in
        /// MainMenu order rather than menuIds order. The result is lazy, so each enumeration calls
        /// CreateMenuItem again and yields new MenuItem objects.
        /// </summary>
        public IEnumerable<MenuItem> GetMenuItems(IInputElement commandTarget, params string[] menuIds)
        {
            var menuItems = from menu in ActiveToolbarSet.MainMenu.OfType<ToolBarButton>()
                            where menuIds.Contains(menu.ID)
                            select menu;

            return menuItems.Select(toolBarButton => toolBarButton.CreateMenuItem(commandTarget));
        }

        public void HandleKey(KeyEventArgs e, IInputElement inputElement = null)
        {
            var gesture = new KeyGesture(e.Key, e.KeyboardDevice.Modifiers);
            // The active set's toolbars are searched in order and the first button whose command
            // key gesture matches the event wins; main-menu entries are not searched.
            foreach (var toolbar in ActiveToolbarSet.ToolBars)
            {
                foreach (var button in toolbar.OfType<ToolBarButton>())
                {
                    if ((button.FullCommand != null) && (button.FullCommand.KeyGesture != null))
                        if (button.FullCommand.KeyGesture.Matches(null, e))
                        {
                            if (button.FullCommand.CanExecute(null))
                                button.FullCommand.Execute(null);
                            // The key is marked handled as soon as a gesture matches, even when
                            // CanExecute returned false and nothing ran.
                            e.Handled = true;
                            return;
                        }
                }
            }
        }

        public void LoadConfiguration(string filename)
        {
            // With DTD processing prohibited and no resolver, a file containing a DOCTYPE fails to
            // load instead of having its declarations processed.
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            XDocument document;
            using (var reader = XmlReader.Create(filename, settings))
                document = XDocument.Load(reader);
            // Expects the shape CreateUserSettings writes: the root's first child element holds
            // one element per toolbar set, each with a toolbarset attribute and entry children
            // that carry tray and data attributes. A missing attribute throws a
            // NullReferenceException on .Value.
            var customizations = (from customization in document.Root.Elements().First().Elements()
                                  select new
                                         {
                                             ToolbarSet = customization.Attribute("toolbarset").Value,
                                             CustomizedEntries = customization.Elements("entry")
                                         }).ToList();
            customizations.ForEach(
                c =>
                {
                    var ts = CreateToolbarSet(c.ToolbarSet); // a set the file names is set up (the shipped configuration names the application's)
                    // Each entry's tray must already be registered; First throws
                    // InvalidOperationException when no tray key equals the entry's tray
                    // attribute. The data string is passed unchanged to that tray's
                    // Toolbars.RestoreFromXml.
                    c.CustomizedEntries.ToList().ForEach(e =>
                                                         _toolBarTrays.First(t => t.Key == e.Attribute("tray").Value).
                                                             Value.Toolbars.RestoreFromXml(e.Attribute("data").Value));
                });
        }

        /// <summary>
        /// Controls without a Button are skipped, and a second control for an already registered
        /// button ID is ignored rather than replacing the first.
        /// </summary>
        public void RegisterToolBarControl(ToolBarControl control)
        {
            if (control.Button != null)
            {
                string id = control.Button.ID;
                if (_toolBarControls.ContainsKey(id))
                    return;
                _toolBarControls.Add(id, control);
            }
        }

        public void RegisterToolBarItemsFromResourceDictionary(ResourceDictionary dictionary)
        {
            foreach (var control in dictionary.Values.OfType<ToolBarControl>())
                RegisterToolBarControl(control);
        }

        /// <summary>
        /// Drops the sets and registered controls but keeps trays and context types, so trays
        /// registered through AddToolBarTray stay usable for the next initialization.
        /// </summary>
        public void ResetToolbarSets()
        {
            _toolBarSets.Clear();
            _toolBarControls.Clear();

            ToolbarSetManager.Instance.IsInitialized = false;
        }

        public void SaveConfiguration(string filename)
        {
            // The whole document is written to filename plus "_temp" before the target is touched,
            // so an exception during Save leaves the existing file as it was.
            var root = CreateUserSettings();
            var tempFile = filename + "_temp";
            root.Save(tempFile);

            FileUtil.CopyFile(tempFile, filename, true);
            FileUtil.DeleteFile(tempFile);
        }

        XElement CreateUserSettings()
        {
            // Only the active set's ID is written, with one entry for each tray that currently
            // holds toolbars; the tray attribute takes the tray's ID property, not the dictionary
            // key.
            return new XElement("UserSettings",
                                    new XElement("ToolBarManager",
                                                 new XElement("ToolbarSet",
                                                              new XAttribute("toolbarset", ActiveToolbarSet.ID),
                                                              from toolbarCollections in _toolBarTrays
                                                              where toolbarCollections.Value.Toolbars.Count > 0
                                                              select new XElement("entry",
                                                                                  new XAttribute("tray", toolbarCollections.Value.ID),
                                                                                  new XAttribute("data", toolbarCollections.Value.Toolbars.ToXml())))));
        }

        public void ShowCommandBrowser()
        {
            // IsLoaded is true while the dialog is already open, and the call then does nothing.
            // _commandBrowser is created by OnInitializeToolbarSets, which must have run first.
            if (_commandBrowser.IsLoaded)
                return;

            _commandBrowser.Owner = MainFramework.OwnerWindow;
            _commandBrowser.ShowDialog(); // it ends with a DialogResult
            _commandBrowser = new CommandBrowser(); // a closed window is not shown again
        }

        public void ShowToolBarEditor(ToolbarItemCollection panel = null)
        {
            // The entries are set before the IsLoaded check, so a call while the editor is open
            // still retargets it. A null panel clears both MenuEntry and ToolbarEntry; a non-null
            // panel sets only ToolbarEntry and leaves MenuEntry as it was.
            if (panel == null)
            {
                _toolBarEditor.MenuEntry = null;
                _toolBarEditor.ToolbarEntry = null;
            }
            else
                _toolBarEditor.ToolbarEntry = panel;

            if (_toolBarEditor.IsLoaded)
                return;

            _toolBarEditor.Owner = MainFramework.OwnerWindow;
            _toolBarEditor.ShowDialog(); // it ends with a DialogResult
            _toolBarEditor = new ToolBarEditor(); // a closed window is not shown again
        }

        public void ShowToolbarSetEditor()
        {
            // Opens the same modeless window on each call; the instance changes only when
            // OnInitializeToolbarSets runs again.
            _toolBarSetEditor.Show();
        }

        internal void AddToolBarTray(TalrovelToolBarTray toolBarTray)
        {
            _toolBarTrays.Add(toolBarTray.ID, toolBarTray);
        }

        /// <summary>
        /// Looks for a direct child of menu whose DisplayName equals path. When there is none, it
        /// appends a MenuItem with an empty 16 by 16 Image icon and a new collection as
        /// ItemsSource, then returns that collection so the caller fills the submenu through it; an
        /// existing match is cast to ToolbarItemCollection and returned.
        /// </summary>
        static ToolbarItemCollection GetOrCreateMenu(string path, ToolbarItemCollection menu)
        {
            var menuItems = menu.ToList();
            var menuItem = menuItems.FirstOrDefault(i => i.DisplayName == path);
            if (menuItem == null)
            {
                ToolbarItemCollection newMenu = new ToolbarItemCollection();
                MenuItem newMenuItem = new MenuItem
                {
                    Icon = new Image { Width = 16, Height = 16 },
                    Header = path,
                    ItemsSource = newMenu
                };
                menu.Add(newMenuItem);
                return newMenu;

            }
            return (ToolbarItemCollection)menuItem;
        }

        /// <summary>
        /// Matches by ID; a newly created toolbar, with ID and DisplayName both set to path, is
        /// returned without being added to toolBarCollection.
        /// </summary>
        static TalrovelToolBar GetOrCreateToolbar(string path, ToolBarCollection toolBarCollection)
        {
            var toolbar = toolBarCollection.FirstOrDefault(t => t.ID == path);
            return toolbar ?? new TalrovelToolBar { ID = path, DisplayName = path };
        }

        /// <summary>
        /// Handlers run before the dialogs exist, and each call replaces all three dialog instances
        /// with new ones.
        /// </summary>
        protected void OnInitializeToolbarSets()
        {
            var handler = InitializeToolbarSets;
            if (handler != null)
                handler(this, EventArgs.Empty);

            _commandBrowser = new CommandBrowser();
            _toolBarEditor = new ToolBarEditor();
            _toolBarSetEditor = new ToolBarSetEditor();
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void OnToolBarContextChanged()
        {
            if (ToolBarContextChanged != null)
                ToolBarContextChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Calls RefreshAll on every registered control.
        /// </summary>
        internal void RefreshControlBindings()
        {
            foreach (var value in _toolBarControls.Values)
                value.RefreshAll();
        }

        internal void RemoveToolBarTray(string trayId)
        {
            // Removing an unknown ID does nothing.
            _toolBarTrays.Remove(trayId);
        }

        /// <summary>
        /// Creates the manager; the toolbar framework's controls and dialogs use the one created last (Instance).
        /// </summary>
        public ToolBarManager()
        {
            _instance = this;
            _toolBarTrays = new Dictionary<string, TalrovelToolBarTray>();
            _toolBarControls = new Dictionary<string, ToolBarControl>();
            _toolbarContexts = new Dictionary<string, Type>();
            _toolBarSets = new ObservableCollection<ToolbarSet>();
        }

        /// <summary>
        /// Searches every toolbar set, not only the active one, going through sets and then their
        /// toolbars in order, and returns the first button with that ID, or null when none matches.
        /// </summary>
        ToolBarButton FindButton(string id)
        {
            foreach (var toolbarset in ToolbarSets)
                foreach (var toolbar in toolbarset.ToolBars)
                {
                    var button = toolbar.OfType<ToolBarButton>().FirstOrDefault(b => b.ID == id);

                    if (button == null)
                        continue;
                    return button;
                }
            return null;
        }
    }
}
