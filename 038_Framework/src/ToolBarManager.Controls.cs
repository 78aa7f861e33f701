using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Talrovel.Util.ToolBars.ToolBarControls;
using Talrovel.Util.ToolBars.ToolBarItems;

namespace Talrovel.Util.ToolBars
{
    /// <summary>
    /// Manager class for toolbars: registering the application's controls, filling the toolbar sets
    /// with them and bringing the active set onto the ToolBarPanel.
    /// </summary>
    public partial class ToolBarManager
    {
        readonly Dictionary<string, List<string>> _controlContexts = new Dictionary<string, List<string>>();
        ToolBarPanel _topPlacedToolBarPanel;
        ToolBarSetCollection _toolBarSetCollection;
        ToolbarSet _defaultToolbarSet;

        /// <summary>
        /// The panel at the top of the main window that shows the menus and toolbars of the active set.
        /// </summary>
        public ToolBarPanel TopPlacedToolBarPanel
        {
            get { return _topPlacedToolBarPanel; }
            set { _topPlacedToolBarPanel = value; }
        }

        /// <summary>
        /// The toolbar sets (ToolbarSets), found by id.
        /// </summary>
        public ToolBarSetCollection ToolBarSets
        {
            get { return _toolBarSetCollection ?? (_toolBarSetCollection = new ToolBarSetCollection(_toolBarSets)); }
        }

        /// <summary>
        /// The set holding all toolbar sets, as the toolbar-set editor shows them.
        /// </summary>
        internal ToolbarSet DefaultToolbarSet
        {
            get
            {
                if (_defaultToolbarSet == null)
                    _defaultToolbarSet = new ToolbarSet { ID = "Default", ToolbarSets = _toolBarSets };
                return _defaultToolbarSet;
            }
        }

        /// <summary>
        /// Registers a control type (a dialog or view of the application) as toolbar control.
        /// </summary>
        public void RegisterControlType(Type controlType)
        {
            var control = new ToolBarControlFrame
                              {
                                  ObjectType = controlType,
                                  ID = controlType.FullName,
                                  DisplayName = controlType.Name
                              };
            RegisterCreatedControl(controlType, control);
        }

        /// <summary>
        /// Registers a control with its group (toolbar and submenu it goes to), id, text and state.
        /// </summary>
        public void RegisterControlType(ToolBarControl control, string buttonGroup, string controlName, string text, bool enabled)
        {
            control.ID = controlName;
            control.DisplayName = text;
            control.Tag = buttonGroup;
            control.IsEnabled = enabled;
            RegisterCreatedControl(control.GetType(), control);
        }

        /// <summary>
        /// Sets up the toolbar sets (the handlers of InitializeToolbarSets add them), fills them with the
        /// registered controls or loads the ones the user saved, activates the first and shows it on
        /// the TopPlacedToolBarPanel.
        /// </summary>
        public void Initialize()
        {
            OnInitializeToolbarSets();
            MainFramework.State.Toolbars = null; // the command browser offers the controls registered now
            MainFramework.LoadToolbarsets();
            if (_toolBarSets.Count > 0)
                DockingManager.CurrentToolbarSet = _toolBarSets[0];
            ToolbarSetManager.Instance.IsInitialized = true;

            var panel = _topPlacedToolBarPanel;
            if (panel != null && !panel.ApplyTemplate() && panel.Template != null)
                panel.OnApplyTemplate();
        }

        /// <summary>
        /// Writes the user layout of the toolbars (see SaveConfiguration(string)) to the stream.
        /// </summary>
        public void SaveConfiguration(Stream stream)
        {
            CreateUserSettings().Save(stream);
        }

        /// <summary>
        /// Empties every toolbar set and fills it with the registered controls.
        /// </summary>
        internal void FillToolbarSetsFromToolBarControls()
        {
            foreach (var toolbarSet in _toolBarSets)
            {
                toolbarSet.MainMenu.Clear();
                toolbarSet.ToolBars.Clear();
                AddToolBarControlsTo(toolbarSet);
            }
        }

        void RegisterCreatedControl(Type controlType, ToolBarControl control)
        {
            if (_toolBarControls.ContainsKey(control.ID))
                return;
            _toolBarControls.Add(control.ID, control);
            _controlContexts[control.ID] = OnControlCreated(controlType, control).ControlCollection.ToList();
        }

        /// <summary>
        /// Adds the registered controls meant for the set (those whose contexts name it, and those
        /// without context) to a toolbar and a submenu named after the control's group (a group
        /// "Tab/Group" is a submenu in a submenu). New toolbars go to the top tray.
        /// </summary>
        void AddToolBarControlsTo(ToolbarSet toolbarSet)
        {
            foreach (var control in _toolBarControls.Values)
            {
                List<string> contexts;
                if (_controlContexts.TryGetValue(control.ID, out contexts) && contexts.Count > 0 && !contexts.Contains(toolbarSet.ID))
                    continue;

                var group = control.Tag as string ?? string.Empty;

                var toolbar = GetOrCreateToolbar(group, toolbarSet.ToolBars);
                if (!toolbarSet.ToolBars.Contains(toolbar))
                {
                    toolbar.TrayID = TalrovelToolBarTray.Top.ID;
                    toolbarSet.ToolBars.Add(toolbar);
                }
                toolbar.AddToolBarItem(control);

                ToolbarItemCollection menu = toolbarSet.MainMenu;
                foreach (var name in group.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                    menu = GetOrCreateMenu(name, menu);
                menu.AddToolBarItem(control);
            }
        }
    }
}
