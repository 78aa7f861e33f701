/*
 * A toolbar set: one main menu, its toolbars, its tool panels and its shortcuts, written as a
 * toolbarset element with an id and one child element per part. Loading finds each part by element
 * name, so the order of the children does not matter. Binary serialization stores that XML as a
 * single string together with Origin. Activation and the static usage queries go through
 * DockingManager.CurrentToolbarSet, which is one set shared by all callers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using Talrovel.Util.ToolBars.Metadata;
using Talrovel.Util.ToolBars.ToolBarControls;
using Talrovel.Util.ToolBars.ToolBarItems;

namespace Talrovel.Util.ToolBars
{
    /// <summary>
    /// Through ISerializable, the formatter calls GetObjectData to save and the protected
    /// constructor to load.
    /// </summary>
    [Serializable]
    [KnownType(typeof(ToolBarSet))]
    public class ToolbarSet : INotifyPropertyChanged, ISerializable
    {
        private string _id;
        /// <summary>
        /// These readonly parts are set only in constructors; the properties return the same
        /// instances.
        /// </summary>
        private readonly TalrovelMenu _mainMenu;
        private readonly ToolBarCollection _toolBars;
        private readonly ToolbarItemContainerCollection<TalrovelToolPanel> _toolBarPanels;
        private readonly ShortCutCollection _shortcuts;

        public string ID
        {
            get { return _id; }
            set
            {
                _id = value;
                OnPropertyChanged("ID");
            }
        }

        public TalrovelMenu MainMenu { get { return _mainMenu; } }

        public ToolBarCollection ToolBars { get { return _toolBars; } }

        public ToolbarItemContainerCollection<TalrovelToolPanel> ToolBarPanels { get { return _toolBarPanels; } }

        public ShortCutCollection ShortCuts { get { return _shortcuts; } }

        public bool IsActive
        {
            // Reference comparison, so an equal copy of the current set is not active.
            get { return DockingManager.CurrentToolbarSet == this; }
        }

        public void Activate()
        {
            DockingManager.CurrentToolbarSet = this;
        }

        internal void Deactivate()
        {
            // Only the toolbars are deactivated; the menu, panels and shortcuts are left as they
            // are.
            _toolBars.Deactivate();
        }

        /// <summary>
        /// Every other constructor chains here, so the four parts are never null.
        /// </summary>
        internal ToolbarSet()
        {
            _mainMenu = new TalrovelMenu();
            _toolBars = new ToolBarCollection();
            _toolBarPanels = new ToolbarItemContainerCollection<TalrovelToolPanel>();
            _shortcuts = new ShortCutCollection();
        }

        /// <summary>
        /// A toolbar set with the given id holding the given toolbars (as the toolbar-set editor creates them).
        /// </summary>
        public ToolbarSet(string id, IEnumerable<TalrovelToolBar> toolbars)
            : this()
        {
            // Toolbars are added in enumeration order. A null sequence throws in the foreach.
            _id = id;
            foreach (var toolbar in toolbars)
                _toolBars.Add(toolbar);
        }

        /// <summary>
        /// Reads a toolbar set that was serialized (a *.pmt file, the user's saved sets) from its XML.
        /// </summary>
        protected ToolbarSet(SerializationInfo info, StreamingContext context)
            : this()
        {
            // The stored XML is parsed and passed through the same loader that reads files; Origin
            // is cast back from its stored int.
            LoadFromXElement(XElement.Parse(info.GetString("toolbarset")));
            Origin = (Origin)info.GetInt32("origin");
        }

        /// <summary>
        /// Toolbar sets kept under this one: the default toolbar set holds all sets of the application.
        /// </summary>
        public ObservableCollection<ToolbarSet> ToolbarSets
        {
            // Created empty on first read.
            get { return _toolbarSets ?? (_toolbarSets = new ObservableCollection<ToolbarSet>()); }
            internal set { _toolbarSets = value; }
        }

        /// <summary>
        /// Where the set comes from (imported from a file, cloned, ...).
        /// </summary>
        public Origin Origin { get; set; }

        ObservableCollection<ToolbarSet> _toolbarSets;

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // DisableFormatting keeps the XML on a single line without indentation.
            info.AddValue("toolbarset", ToXElement().ToString(SaveOptions.DisableFormatting));
            info.AddValue("origin", (int)Origin);
        }

        internal ToolbarSet(ToolbarSet obj)
            : this()
        {
            // this() first builds empty parts, and these lines replace them with copies, which
            // readonly fields allow inside a constructor. _id, Origin and ToolbarSets are not
            // copied, so the copy starts with a null ID.
            _mainMenu = new TalrovelMenu(obj._mainMenu);
            _toolBars = new ToolBarCollection(obj._toolBars);
            _toolBarPanels = new ToolbarItemContainerCollection<TalrovelToolPanel>(obj._toolBarPanels);
            _shortcuts = new ShortCutCollection(obj._shortcuts);
        }

        public TalrovelToolBar CreateToolBar(string id, string displayName)
        {
            var result = new TalrovelToolBar();
            result.DisplayName = displayName;
            result.ID = id;
            // New toolbars and new panels both get RequestUnloadedOnStartup set.
            result.RequestUnloadedOnStartup = true;
            _toolBars.Add(result);
            return result;
        }

        public TalrovelToolPanel GetOrCreateToolPanel(string id, string displayName)
        {
            // Lookup uses ordinal string equality on ID. A panel that already exists keeps its own
            // display name, and the displayName argument is ignored.
            var result = _toolBarPanels.FirstOrDefault(p => p.ID == id);
            if (result == null)
            {
                result = new TalrovelToolPanel();
                result.ID = id;
                result.DisplayName = displayName;
                result.RequestUnloadedOnStartup = true;
                _toolBarPanels.Add(result);
            }
            return result;
        }

        public void LoadFromXElement(XElement element)
        {
            // The id attribute is required. Any part whose child element is missing is left
            // untouched, which in a new instance means empty.
            this._id = element.Attribute("id").Value;
            if (element.Element("mainmenu") != null)
            {
                this._mainMenu.LoadFromXElement(element.Element("mainmenu"));
            }
            if (element.Element("toolbars") != null)
            {
                this._toolBars.LoadFromXElement(element.Element("toolbars"));
            }
            if (element.Element("panels") != null)
            {
                this._toolBarPanels.LoadFromXElement(element.Element("panels"));
            }
            if (element.Element("shortcuts") != null)
            {
                this._shortcuts.LoadFromXElement(element.Element("shortcuts"));
            }
        }

        public XElement ToXElement()
        {
            // XAttribute rejects a null value, so ID must be set before saving; a set built by the
            // copy constructor has none until then.
            var result = new XElement("toolbarset", new XAttribute("id", this._id),
                                      this._mainMenu.ToXElement(),
                                      this._toolBars.ToXElement(),
                                      this._toolBarPanels.ToXElement(),
                                      this._shortcuts.ToXElement());
            return result;
        }

        public static bool GetIsControlUsedInToolbars(ToolBarControl control)
        {
            // True when any toolbar in the current set holds, among the items it enumerates, a
            // placeholder whose ID equals the control's ID. This throws if no set is current.
            return DockingManager.CurrentToolbarSet._toolBars.Any(toolbar => toolbar.Any(i => i is ToolBarPlaceHolder && ((ToolBarPlaceHolder)i).ID == control.ID));
        }

        public static bool GetIsControlUsedInMenu(ToolBarControl control)
        {
            // The same check, run against the current set's main menu.
            var menu = DockingManager.CurrentToolbarSet._mainMenu;
            return menu.Any(i => i is ToolBarPlaceHolder && ((ToolBarPlaceHolder)i).ID == control.ID);
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
