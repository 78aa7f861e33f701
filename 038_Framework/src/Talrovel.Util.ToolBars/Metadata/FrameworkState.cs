using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Talrovel.Util.ToolBars.ToolBarControls;
using Talrovel.Util.ToolBars.ToolBarItems;

namespace Talrovel.Util.ToolBars.Metadata
{
    /// <summary>
    /// What the toolbar dialogs work on: the toolbar sets and controls of the ToolBarManager, the
    /// commands offered for toolbars and the files the user's settings are kept in.
    /// </summary>
    public class FrameworkState
    {
        private ToolbarItemCollection _toolbars;

        /// <summary>
        /// The toolbars and commands the command browser offers; unless set otherwise, the controls
        /// registered with the ToolBarManager (taken anew after setting null).
        /// </summary>
        public ToolbarItemCollection Toolbars
        {
            get
            {
                if (_toolbars == null)
                {
                    _toolbars = new ToolbarItemCollection();
                    foreach (var control in ToolBarManager.Instance.ToolBarControls.Values)
                        _toolbars.Items.Add(control);
                }
                return _toolbars;
            }
            set { _toolbars = value; }
        }

        /// <summary>
        /// The modes of the application: its toolbar sets with their tool panels.
        /// </summary>
        public IEnumerable<ToolbarSet> Modes
        {
            get { return ToolBarManager.Instance.ToolbarSets; }
        }

        public ToolbarSet ActiveToolbarset
        {
            get { return DockingManager.CurrentToolbarSet; }
            set { DockingManager.CurrentToolbarSet = value; }
        }

        /// <summary>
        /// The set that holds all toolbar sets of the application (ToolbarSets).
        /// </summary>
        public ToolbarSet DefaultToolbarset
        {
            get { return ToolBarManager.Instance.DefaultToolbarSet; }
        }

        public ObservableCollection<ToolbarSet> Toolbarsets
        {
            get { return DefaultToolbarset.ToolbarSets; }
        }

        /// <summary>
        /// The registered toolbar controls by id.
        /// </summary>
        public IDictionary<string, ToolBarControl> Items
        {
            get { return ToolBarManager.Instance.ToolBarControls; }
        }

        /// <summary>
        /// Folder of the application's toolbar files.
        /// </summary>
        public string ToolbarPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ToolBars"); }
        }

        /// <summary>
        /// File (in the user's isolated storage) of the user's toolbar sets.
        /// </summary>
        public string ToolbarSetFile
        {
            get { return "Toolbarsets.xml"; }
        }

        /// <summary>
        /// File (in the user's isolated storage) of the user's toolbar item texts.
        /// </summary>
        public string ToolbarItemFile
        {
            get { return "ToolbarItems.xml"; }
        }

        /// <summary>
        /// File (in the user's isolated storage) of the user's shortcuts.
        /// </summary>
        public string ShortcutFile
        {
            get { return "Shortcuts.xml"; }
        }
    }
}
