/*
 * Holds a node of the toolbar and menu tree, and is itself a ToolBarControl, so collections nest
 * inside each other. The items live in an ObservableCollection whose changes are re-raised as
 * CollectionChanged and then bubbled to the root as HierarchyChanged through ParentCollection. Add
 * and Insert set each item's ParentCollection before storing it. ToXElement and LoadFromXElement
 * write and rebuild the whole subtree, and MergeToolBarItem places an item by its slash-separated
 * ID. EditCommand opens ShortCutEditor for this collection's ID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Xml.Linq;
using Talrovel.Util.ToolBars.ToolBarControls;
using Talrovel.Util.ToolBars.Commands;
using Talrovel.Util.ToolBars.Dialogs;

namespace Talrovel.Util.ToolBars.ToolBarItems {
    /// <summary>
    /// Makes Items the content property, so items declared inside the element in XAML go into
    /// Items.
    /// </summary>
    [ContentProperty("Items")]
    public class ToolbarItemCollection : ToolBarControl, IEnumerable<ToolBarItem>, INotifyCollectionChanged {
        #region fields
        private bool _isExpanded;
        /// <summary>
        /// Every list assigned here is subscribed to _toolBarItems_CollectionChanged, which is how
        /// item changes reach HierarchyChanged.
        /// </summary>
        private ObservableCollection<ToolBarItem> _toolBarItems;

        private bool _useSmallButtons;
        private bool _useLargeButtons;
        private bool _useLargeButtonsOnWrapPanel;
        #endregion

        public override string DisplayName {
            get {
                return _displayName;
            }
            set {
                _displayName = value;
            }
        }

        public bool IsExpanded {
            get {
                return _isExpanded;
            }
            set {
                _isExpanded = value;
            }
        }

        public bool UseSmallButtons {
            get {
                return _useSmallButtons;
            }
            set {
                _useSmallButtons = value;
            }
        }

        public bool UseLargeButtons {
            get {
                return _useLargeButtons;
            }
            set {
                _useLargeButtons = value;
            }
        }

        public bool UseLargeButtonsOnWrapPanel {
            get {
                return _useLargeButtonsOnWrapPanel;
            }
            set {
                _useLargeButtonsOnWrapPanel = value;
            }
        }

        private ToolbarItemCollection _parentCollection;
        /// <summary>
        /// Setting this is internal, so the tree links are changed only through this assembly's
        /// add, insert and remove methods.
        /// </summary>
        public override ToolbarItemCollection ParentCollection {
            get {
                return _parentCollection;
            }
            internal set {
                _parentCollection = value;
            }
        }

        /// <summary>
        /// Joins display names from the root down; a root named "Main" with a child "File" gives
        /// "Main/File" for the child.
        /// </summary>
        public string FullName {
            get {
                if (_parentCollection == null) {
                    return DisplayName;
                }

                return _parentCollection.FullName + "/" + DisplayName;
            }
        }       

        public int Count {
            get {
                return _toolBarItems.Count;
            }
        }

        /// <summary>
        /// Assigning a new list moves the change subscription from the old list to the new one.
        /// </summary>
        public ObservableCollection<ToolBarItem> Items {
            get {
                return _toolBarItems;
            }
            set {
                // The old list is unsubscribed first, so its later changes no longer raise events
                // on this collection.
                if (_toolBarItems != null)
                    _toolBarItems.CollectionChanged -= _toolBarItems_CollectionChanged; 

                _toolBarItems = value;
                _toolBarItems.CollectionChanged += _toolBarItems_CollectionChanged;
            }
        }

        #region commands
        public ICommand EditCommand { get; private set; }
        #endregion
        #region toolbarcontrol

        /// <summary>
        /// Adds every control whose ID matches, not just the first; each one gets this collection
        /// as its parent.
        /// </summary>
        public void AddToolBarControl(string id) {
            foreach (var item in MergedAsset.ToolBarControls)
                if (item.ID == id)
                    AddToolBarItem(item);

        }

        /// <summary>
        /// Skips items that are not controls, but the index counts all items; for [separator,
        /// control "Save"] and id "Save" it returns 1. It returns -1 when there is no match.
        /// </summary>
        public int IndexOfToolBarControl(string id) {

            for (int i = 0; i < this.Items.Count; i++)  {                

                if ((this.Items[i] as ToolBarControl) != null)   {
                    if ((this.Items[i] as ToolBarControl).ID == id) {
                        return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Matches on MergedId rather than ID and inserts each match at the same index, so later
        /// matches end up ahead of earlier ones.
        /// </summary>
        public void InsertToolBarControl(int index, string id) {
            foreach (var item in MergedAsset.ToolBarControls) {
                if (item.MergedId == id) {
                    item.InitalLoadFromMergedAsset();
                    Insert(index, item);
                }
            }
        }
        #endregion

        /// <summary>
        /// Only the item list and its subscription are set here; EditCommand is not created and the
        /// defaults set by the parameterless constructor are not applied.
        /// </summary>
        public ToolbarItemCollection(ToolbarItemCollection obj) : base(obj) {
            _toolBarItems = new ObservableCollection<ToolBarItem>();            
            _toolBarItems.CollectionChanged += _toolBarItems_CollectionChanged;
        }

        public IEnumerator<ToolBarItem> GetEnumerator() {
            return ((IEnumerable<ToolBarItem>)_toolBarItems).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return ((IEnumerable<ToolBarItem>)_toolBarItems).GetEnumerator();
        }

        public ToolbarItemCollection() {
            _toolBarItems = new ObservableCollection<ToolBarItem>();
            _toolBarItems.CollectionChanged += _toolBarItems_CollectionChanged;
            _useSmallButtons = true;
            EditCommand = new Command(this.editItemCollection);
            IsExpanded = true;
        }

        #region xml
        /// <summary>
        /// Writes one element that carries the base control's attributes, the display flags and an
        /// Items child holding each item's own element in order.
        /// </summary>
        public override XElement ToXElement() {

            var root = new XElement("ToolbarItemCollection");
            // The base element is used only for its attributes, which are copied onto this
            // element, so LoadFromXElement sees it as "ToolbarItemCollection".
            root.Add(base.ToXElement().Attributes());
            root.Add(new XAttribute("IsExpanded", this.IsExpanded));
            // These attribute names must match those read back in LoadFromXElement, including the
            // lowercase "buttons".
            root.Add(new XAttribute("UseSmallbuttons", this.UseSmallButtons));
            root.Add(new XAttribute("UseLargebuttons", this.UseLargeButtons));
            root.Add(new XAttribute("UseLargeButtonsOnWrapPanel", this.UseLargeButtonsOnWrapPanel));

            var items = new XElement("Items");

            foreach (var item in this.Items) {
                items.Add(item.ToXElement());
            }

            root.Add(items);


            return root;
        }

        /// <summary>
        /// Adds the loaded items to the ones already present, so the collection is normally empty
        /// before this is called.
        /// </summary>
        public override void LoadFromXElement(XElement element) {
            base.LoadFromXElement(element);

            // A missing flag attribute reads as false.
            IsExpanded = GetAttributeBool("IsExpanded", element);
            UseSmallButtons = GetAttributeBool("UseSmallbuttons", element);
            UseLargeButtons = GetAttributeBool("UseLargebuttons", element);
            UseLargeButtonsOnWrapPanel = GetAttributeBool("UseLargeButtonsOnWrapPanel", element);
            if (element == null) return;

            var root = element.Element("Items");

            if (root == null)
                return;

            // Each child element becomes a new item of the type its element name gives, loads
            // itself recursively, and is attached to this collection.
            foreach (var item in root.Elements()) {
                ToolBarItem itm = null;

                switch (item.Name.ToString()) {
                    case "ToolbarItemCollection":
                        itm = new ToolbarItemCollection();
                        break;
                    case "ToolBarControl":
                        itm = new ToolBarControl();
                        break;
                    case "ToolBarSeparator":
                        itm = new ToolBarSeparator();
                        break;
                    default:
                        //Itm is de veiligheidsmarge voor de ToolBarControls.
                        //als deze er niet is, gaat het fout als je een toolbarcontrol verwijderd 
                        //en programma daarna afsluit.
                        break;
                }

                if (itm != null) {
                    itm.LoadFromXElement(item);

                    AddToolBarItem(itm);
                }
            }
        }
        #endregion

        /// <summary>
        /// Lists nested collections depth-first, each before its own children; for A containing B,
        /// then C, the order is A, B, C.
        /// </summary>
        public IEnumerable<ToolbarItemCollection> MenuList {
            get {
                foreach (var collection in this.Items) {
                    var col = collection as ToolbarItemCollection;

                    if (col != null) {
                        yield return col;

                        foreach (var curr in col.MenuList)
                            yield return curr;
                    }
                }

            }
        }

        private void _toolBarItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {            
            OnCollectionChanged(e);
        }

        #region events

        public event NotifyCollectionChangedEventHandler CollectionChanged;        

        /// <summary>
        /// After the collection event, the change is bubbled as HierarchyChanged so that ancestors
        /// hear of changes deep in the tree.
        /// </summary>
        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e) {
            if (CollectionChanged != null)
                CollectionChanged(this, e);

            OnHierarchyChanged();
        }

        public event EventHandler HierarchyChanged;

        /// <summary>
        /// Raises HierarchyChanged here, then on the parent, and so on up to the root.
        /// </summary>
        protected void OnHierarchyChanged() {
            if (HierarchyChanged != null)
                HierarchyChanged(this, new EventArgs());

            if (_parentCollection != null)
                _parentCollection.OnHierarchyChanged();
        }        
        #endregion

        #region commands
        /// <summary>
        /// Opens the shortcut dialog for this collection, preloaded with the gesture stored under
        /// its ID.
        /// </summary>
        void editItemCollection() {
            var obj = new ShortCutEditor();
            var id = (this as ToolBarControl).ID;

            if (id == null)
                id = (this as ToolbarItemCollection).ID;
            
            obj.KeyGesture = MergedAsset.ShortCuts[id];

            obj.SelectedControl = (this as ToolBarControl);
            // ShowDialog blocks until the dialog closes, and closing calls OnShortcutChanged on
            // this collection.
            obj.ShowDialog();
        }

        #endregion

        #region members the other framework versions use

        /// <summary>
        /// The item selected in a view of this collection.
        /// </summary>
        public ToolBarItem SelectedItem { get; set; }

        /// <summary>
        /// The items that are commands (controls), without separators.
        /// </summary>
        public IList<ToolBarControl> CommandToolbarItems {
            get {
                // ToList builds a new list on each call, so changes to that list do not affect
                // Items.
                return _toolBarItems.OfType<ToolBarControl>().ToList();
            }
        }

        /// <summary>
        /// Set for collections that are not to be shown when the application starts.
        /// </summary>
        public bool RequestUnloadedOnStartup { get; set; }

        /// <summary>
        /// Adds a submenu given as WPF menu item, the form the ToolBarManager builds menus in: the
        /// collection behind the item (its ItemsSource) is added, named after the item's header.
        /// </summary>
        public void Add(MenuItem menuItem) {
            // The cast throws InvalidCastException unless the menu item's ItemsSource is a
            // ToolbarItemCollection; the header text becomes both its ID and its display name.
            var subMenu = (ToolbarItemCollection)menuItem.ItemsSource;
            subMenu.ID = subMenu.DisplayName = Convert.ToString(menuItem.Header, CultureInfo.CurrentCulture);
            AddToolBarItem(subMenu);
        }

        /// <summary>
        /// The state of the collection (expanded, button sizes, items) as the toolbar configuration file keeps it.
        /// </summary>
        public XElement SaveContextMenuStates() {
            return ToXElement();
        }

        /// <summary>
        /// Returns false when the attribute is missing; otherwise Convert.ToBoolean accepts "True"
        /// or "False" in any case and throws FormatException for other text.
        /// </summary>
        static bool GetAttributeBool(string name, XElement element) {
            var attribute = element.Attribute(name);
            return attribute != null && Convert.ToBoolean(attribute.Value, CultureInfo.InvariantCulture);
        }

        #endregion

        #region internals

        internal int IndexOf(ToolBarItem item) {
            return _toolBarItems.IndexOf(item);
        }

        /// <summary>
        /// The parent is set before the list changes, so the item already points here when
        /// CollectionChanged fires.
        /// </summary>
        internal void Insert(int index, ToolBarItem item) {
            item.ParentCollection = this;
            _toolBarItems.Insert(index, item);
        }

        /// <summary>
        /// Removes only the first control with the given ID and clears its parent link.
        /// </summary>
        internal void RemoveToolBarItem(string id) {
            foreach (var item in this._toolBarItems) {
                var tbc = item as ToolBarControl;
                if (tbc != null)
                    if (tbc.ID == id) {
                        tbc.ParentCollection = null;
                        _toolBarItems.Remove(tbc);
                        // Stopping the loop is required: removing from the list during enumeration
                        // would make the next MoveNext throw InvalidOperationException.
                        break;
                    }
            }
        }

        /// <summary>
        /// ObservableCollection.Clear raises a Reset change, which bubbles up as HierarchyChanged.
        /// </summary>
        internal void Clear() {
            _toolBarItems.Clear(); 
        }


        internal void AddToolBarItem(ToolBarItem item) {
            item.ParentCollection = this;
            _toolBarItems.Add(item);
        }        

        /// <summary>
        /// A new sub-collection takes the given name as its ID, except on a root collection (no
        /// parent), where its ID becomes "root".
        /// </summary>
        internal ToolbarItemCollection CreateSubCollection(string name) {
            var subColl = new ToolbarItemCollection();
            subColl.DisplayName = name;

            if (_parentCollection != null)
                subColl.ID = name;
            else
                subColl.ID = "root";

            // Added through Items directly, so CollectionChanged fires before the new collection's
            // ParentCollection is set on the next line.
            this.Items.Add(subColl);
            subColl.ParentCollection = this;
            
            return subColl;
        }

        /// <summary>
        /// Climbs to the root, and only the root invalidates the navigation bar factory.
        /// </summary>
        internal void InvalidateToolBarHirachie() {
            if (_parentCollection != null)
                _parentCollection.InvalidateToolBarHirachie();            
            else {
                Factories.NavBarFactory.Instance.Invalidate();
            }
        }

        /// <summary>
        /// Places the item by its slash-separated ID: for "File/Save", the root finds its child
        /// with ID "File" and recurses into it. There no child is named "File" and the loop stops
        /// before the last segment, so "Save" is added to File.
        /// </summary>
        internal void MergeToolBarItem(ToolBarItem item) {
            var collections = item.ID.Split('/');

            // The last segment is the item's own name, so only the segments before it are tried as
            // collection IDs.
            for (int count = 0; count + 1 < collections.Length; count++) {
                foreach (var child in Items) {
                    var col = (child as ToolbarItemCollection);
                    if (col != null && child.ID == collections[count]) {
                        col.MergeToolBarItem(item);
                        return;
                    }
                }
            }

            // Reached when no child collection matches; the item is added here through Items,
            // which leaves its ParentCollection unchanged.
            Items.Add(item);
        }

        /// <summary>
        /// The item must be in this collection; otherwise IndexOf gives -1 and RemoveAt throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal void RemoveToolBarItem(ToolBarItem item) {
            var index = _toolBarItems.IndexOf(item);
            _toolBarItems.RemoveAt(index);            
        }
        #endregion
    }
}
