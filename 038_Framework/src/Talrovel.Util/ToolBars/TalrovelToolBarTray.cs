/*
 * Extends the WPF ToolBarTray to dock TalrovelToolBar objects. Docking moves each toolbar's items
 * out of its own inner toolbar into a WPF ToolBar of this tray, chosen by the toolbar's band, and
 * undocking moves them back. The items taken from each toolbar are recorded in _movedControls, so
 * undocking returns only that toolbar's items even when several toolbars share a band. Four lazily
 * created static trays stand for the positions, with Top doubling as Instance, and the active
 * toolbar set and its change event are forwarded to ToolBarManager. Dropping onto a moved item
 * saves the toolbar layout.
 */
using Talrovel.Util.ToolBars.ToolBarItems;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Talrovel.Util.Automation;
using Talrovel.Util.ToolBars.ToolBarControls;
using System.ComponentModel;
using System.Xml.Linq;
using Talrovel.Util.Utilities;


namespace Talrovel.Util.ToolBars
{
    public class TalrovelToolBarTray: ToolBarTray
    {
        private string _id;
        private string _DisplayName;
        /// <summary>
        /// For each docked toolbar, holds the items AddToolBar moved into this tray; RemoveToolBar
        /// reads this entry and then clears it.
        /// </summary>
        private readonly Dictionary<TalrovelToolBar, List<object>> _movedControls = new Dictionary<TalrovelToolBar, List<object>>();

        static TalrovelToolBarTray()
        {
            // Points the default style key at this type, so a theme style keyed on
            // TalrovelToolBarTray applies instead of the ToolBarTray one.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TalrovelToolBarTray), new FrameworkPropertyMetadata(typeof(TalrovelToolBarTray)));
        }



        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }


        #region members the other framework versions use

        private static TalrovelToolBarTray _right;
        private static TalrovelToolBarTray _top;
        private static TalrovelToolBarTray _left;
        private static TalrovelToolBarTray _bottom;
        private readonly ToolBarCollection _toolbars = new ToolBarCollection();

        /// <summary>
        /// Stands for the right tray of a ToolBarPanel: toolbars with this tray's ID are docked there.
        /// </summary>
        public static TalrovelToolBarTray Right
        {
            // Created on first read with the ID Right and returned as the same instance
            // afterwards; the other positions work the same way.
            get { return _right ?? (_right = new TalrovelToolBarTray { ID = "Right" }); }
        }

        /// <summary>
        /// Stands for the top tray of a ToolBarPanel, where the toolbars of a new toolbar set go.
        /// </summary>
        public static TalrovelToolBarTray Top
        {
            get { return _top ?? (_top = new TalrovelToolBarTray { ID = "Top" }); }
        }

        /// <summary>
        /// Stands for the left tray of a ToolBarPanel.
        /// </summary>
        public static TalrovelToolBarTray Left
        {
            get { return _left ?? (_left = new TalrovelToolBarTray { ID = "Left" }); }
        }

        /// <summary>
        /// Stands for the bottom tray of a ToolBarPanel.
        /// </summary>
        public static TalrovelToolBarTray Bottom
        {
            get { return _bottom ?? (_bottom = new TalrovelToolBarTray { ID = "Bottom" }); }
        }

        /// <summary>
        /// The tray that stands for the trays of the application (the top one): its tool panels and
        /// active toolbar set are those of the ToolBarManager.
        /// </summary>
        public static TalrovelToolBarTray Instance
        {
            get { return Top; }
        }

        /// <summary>
        /// The tool panels of the active toolbar set.
        /// </summary>
        public IEnumerable<TalrovelToolPanel> ToolPanels
        {
            get
            {
                var toolbarSet = ToolBarManager.Instance.ActiveToolbarSet;
                // Without an active toolbar set, this yields an empty sequence rather than null.
                return toolbarSet != null ? toolbarSet.ToolBarPanels : Enumerable.Empty<TalrovelToolPanel>();
            }
        }

        /// <summary>
        /// ID of the active toolbar set; setting it activates the set with that ID.
        /// </summary>
        public string ActiveToolbarSet
        {
            get
            {
                var toolbarSet = ToolBarManager.Instance.ActiveToolbarSet;
                return toolbarSet != null ? toolbarSet.ID : null;
            }
            set
            {
                // An ID with no matching set changes nothing; a match is activated through
                // DockingManager.CurrentToolbarSet.
                var toolbarSet = ToolBarManager.Instance.ToolbarSets.FirstOrDefault(s => s.ID == value);
                if (toolbarSet != null)
                    DockingManager.CurrentToolbarSet = toolbarSet;
            }
        }

        public event EventHandler ActiveToolbarSetChanged
        {
            // Handlers are attached to the manager's event, so they fire for any change of the
            // active set, not only for changes made through this tray.
            add { ToolBarManager.Instance.ActiveToolbarSetChanged += value; }
            remove { ToolBarManager.Instance.ActiveToolbarSetChanged -= value; }
        }

        /// <summary>
        /// The toolbars docked in this tray.
        /// </summary>
        public ToolBarCollection Toolbars
        {
            get { return _toolbars; }
        }

        /// <summary>
        /// Registers this tray with the ToolBarManager under its ID and docks the given toolbars.
        /// </summary>
        public void LoadToolBars(IEnumerable<TalrovelToolBar> toolbars)
        {
            ToolBarManager.Instance.RemoveToolBarTray(ID);
            ToolBarManager.Instance.AddToolBarTray(this);
            // ToList takes a snapshot, because Add changes this tray's own Toolbars collection,
            // which may be the very sequence passed in.
            foreach (TalrovelToolBar toolbar in toolbars.ToList())
            {
                // Toolbars already parented here are skipped, so their items are not moved a
                // second time.
                if (toolbar.Parent != this)
                    Add(toolbar, true);
            }
        }

        /// <summary>
        /// Docks the toolbar in this tray; with show set its controls are put into the tray at once.
        /// </summary>
        internal void Add(TalrovelToolBar toolbar, bool show)
        {
            toolbar.Parent = this;
            // The Contains check keeps a toolbar from being listed twice when it is docked again.
            if (!_toolbars.Contains(toolbar))
                _toolbars.Add(toolbar);
            // With show false the toolbar is only registered, and its items stay in its own inner
            // toolbar.
            if (show)
                AddToolBar(toolbar);
        }

        /// <summary>
        /// Takes the toolbar out of this tray, its controls back into the toolbar's view.
        /// </summary>
        internal void Remove(TalrovelToolBar toolbar)
        {
            // RemoveToolBar works from _movedControls, so for a toolbar added with show false
            // nothing is moved back.
            RemoveToolBar(toolbar);
            _toolbars.Remove(toolbar);
            toolbar.Parent = null;
        }

        #endregion

        internal void AddToolBar(TalrovelToolBar talrovelToolbar)
        {
            // Off the UI thread, the call is re-run synchronously through the dispatcher, so the
            // tray's ToolBars are only touched on its own thread.
            if (this.Dispatcher.CheckAccess())
            {
                // A hidden or collapsed toolbar moves nothing and gets no _movedControls entry.
                if (talrovelToolbar.Visibility == Visibility.Visible)
                {
                    string talrovelConstrString = talrovelToolbar.ConstraintString;
                    Band band = Band.Default;
                    // An empty or unparsable ConstraintString keeps Band.Default; Enum.TryParse
                    // also accepts numeric strings.
                    if (string.IsNullOrEmpty(talrovelConstrString) == false)
                    {
                        if (Enum.TryParse<Band>(talrovelConstrString, out Band band2))
                        {
                            band = band2;
                        }
                    }

                    // Tray bands are zero-based while Band values are taken as one-based. A Band
                    // whose value is 3 goes to tray band 2, and a value of 0 or below gives a
                    // negative index, so nothing is moved.
                    int index = (int)band - 1;
                    // The loop body runs at most once, because index is set to -1 at its end.
                    while (index >= 0)
                    {
                        // A WPF ToolBar already in that band is reused; a new one is created only
                        // when the band is empty.
                        ToolBar tb = this.ToolBars.FirstOrDefault(x => x.Band == index);
                        if (tb == null)
                        {
                            tb = new ToolBar();
                            tb.Band = index;
                            this.ToolBars.Add(tb);
                        }

                        // The list is fetched or created and then appended to, so a second
                        // AddToolBar for the same toolbar extends the earlier record.
                        if (!_movedControls.TryGetValue(talrovelToolbar, out List<object> moved))
                            _movedControls[talrovelToolbar] = moved = new List<object>();
                        // Items are taken from the front one at a time, keeping their order in the
                        // tray, until the source toolbar is empty.
                        while (talrovelToolbar.myToolBar.Items.Count > 0)
                        {
                            object o = talrovelToolbar.myToolBar.Items[0];
                            talrovelToolbar.myToolBar.Items.RemoveAt(0);
                            tb.Items.Add(o);
                            moved.Add(o);
                            // Moved UI elements accept drops, so a drag within the tray reaches
                            // toolBar_DragEnter and toolBar_Drop.
                            if (o is UIElement uiElement)
                            {
                                uiElement.AllowDrop = true;
                                uiElement.AddHandler(UIElement.DropEvent, new DragEventHandler(toolBar_Drop));
                                uiElement.AddHandler(UIElement.DragEnterEvent, new DragEventHandler(toolBar_DragEnter));
                            }
                        }

                        talrovelToolbar.myToolBar.InvalidateVisual();
                        index = -1;
                    }
                }
            }
            else
            {
                Dispatcher.Invoke(new Action<TalrovelToolBar>(AddToolBar), talrovelToolbar);
            }
        }

        private void toolBar_Drop(object sender, DragEventArgs e)
        {
            // The drop itself moves nothing here; it only saves the context menu states of the
            // toolbar's item collection through ToolbarConfigurationFile.
            if (sender is UIElement ownel)
            {
                // The enclosing WPF ToolBar is found from the element that was dropped on, and its
                // DataContext must be a ToolbarItemCollection for anything to be saved.
                ToolBar tb = AssociatedObject.GetParent<ToolBar>(ownel);
                if (tb.DataContext is ToolbarItemCollection dwtb)
                {
                    XElement toolbar = dwtb.SaveContextMenuStates();
                    Talrovel.Util.ToolBars.Utilities.ToolbarConfigurationFile.SaveControlLayout(toolbar);
                }
            }
        }

        private void toolBar_DragEnter(object sender, DragEventArgs e)
        {
            // Setting a Move effect and marking the event handled lets the drag continue over
            // moved items.
            e.Effects = DragDropEffects.Move;
            e.Handled = true;
        }


        internal void RemoveToolBar(TalrovelToolBar talrovelToolbar)
        {
            if (this.Dispatcher.CheckAccess())
            {
                // The band is worked out as in AddToolBar, so the same tray ToolBar is found. If
                // that band has no ToolBar, nothing is moved back and the toolbar's _movedControls
                // entry stays.
                string talrovelConstrString = talrovelToolbar.ConstraintString;
                Band band = Band.Default;
                if (string.IsNullOrEmpty(talrovelConstrString) == false)
                {
                    if (Enum.TryParse<Band>(talrovelConstrString, out Band band2))
                    {
                        band = band2;
                    }
                }

                ToolBar tb = this.ToolBars.FirstOrDefault(x => x.Band == (int)band - 1);
                if (tb != null)
                {
                    List<object> removedControls = new List<object>();
                    // A toolbar with no entry leaves ownControls null, and no item is moved.
                    _movedControls.TryGetValue(talrovelToolbar, out List<object> ownControls);
                    // Matches are gathered first and moved afterwards, because removing from
                    // tb.Items inside this foreach would break the enumeration.
                    foreach (object control in tb.Items)
                    {
                        if (ownControls != null && ownControls.Contains(control))
                            removedControls.Add(control);
                    }
                    _movedControls.Remove(talrovelToolbar);
                    foreach (object item in removedControls)
                    {
                        tb.Items.Remove(item);
                        talrovelToolbar.myToolBar.Items.Add(item);
                        if (item is UIElement uiElement)
                        {
                            // New delegate instances still remove the handlers added earlier,
                            // since delegates with the same target and method compare equal.
                            uiElement.RemoveHandler(UIElement.DropEvent, new DragEventHandler(toolBar_Drop));
                            uiElement.RemoveHandler(UIElement.DragEnterEvent, new DragEventHandler(toolBar_DragEnter));
                        }
                    }
                    // Once every ToolBar of the tray is empty, all of them are removed, so a tray
                    // with no items keeps no empty bands.
                    bool removeNewTray = true;
                    foreach (ToolBar tbCheck in this.ToolBars)
                    {
                        if (tbCheck.Items.Count != 0)
                        {
                            removeNewTray = false;
                            break;
                        }
                    }
                    if (removeNewTray)
                    {
                        while (this.ToolBars.Count > 0)
                        {
                            this.ToolBars.RemoveAt(0);
                        }
                    }
                }
            }
            else
            {
                Dispatcher.Invoke(new Action<TalrovelToolBar>(RemoveToolBar), talrovelToolbar);
            }
        }
    }
}
