using System;
using System.Collections;
using Talrovel.Util.ToolBars.ToolBarItems;

namespace Talrovel.Util.ToolBars
{
    /// <summary>
    /// Contains a collection of toolbars. While the collection is activated, added toolbars are
    /// docked to their trays and removed toolbars are taken out of them.
    /// </summary>
    public class ToolBarCollection : ToolbarItemContainerCollection<TalrovelToolBar>
    {
        bool _isActivated;

        public override void Add(TalrovelToolBar item)
        {
            base.Add(item);
            if (_isActivated)
                AddToolbarToTray(item);
        }

        public override void Remove(TalrovelToolBar item)
        {
            base.Remove(item);
            if (_isActivated)
                RemoveToolbarFromTray(item);
        }

        internal void Activate()
        {
            if (_isActivated)
                return;

            // Add existing items
            AddToolbarsToTray(this);

            _isActivated = true;
        }

        void AddToolbarsToTray(IList items)
        {
            foreach (TalrovelToolBar toolbar in items)
                AddToolbarToTray(toolbar);
        }

        void AddToolbarToTray(TalrovelToolBar toolbar)
        {
            if (toolbar.Tray == null)
                return;

            var parent = toolbar.Parent as TalrovelToolBarTray;
            if (parent != null && parent != toolbar.Tray)
                throw new InvalidOperationException("Toolbar parent is set to one tray but tray is set to another.");

            if (parent != null)
            {
                // Toolbar is already in this tray. This happens when a toolbar's property
                // is changed from an existing toolbar control, eg: Name="asdasd"
                return;
            }

            toolbar.Tray.Add(toolbar, true);
        }

        internal void Deactivate()
        {
            if (!_isActivated)
                return;

            // Remove existing items
            RemoveToolbarsFromTray(this);

            _isActivated = false;
        }

        void toolbar_AfterTrayIdChanged(object sender, EventArgs e)
        {
            TalrovelToolBar toolbar = (TalrovelToolBar)sender;
            AddToolbarToTray(toolbar);
        }

        void toolbar_BeforeTrayIdChanged(object sender, EventArgs e)
        {
            var toolbar = (TalrovelToolBar)sender;
            RemoveToolbarFromTray(toolbar);
        }

        void RemoveToolbarFromTray(TalrovelToolBar toolbar)
        {
            if (toolbar.Tray == null)
                return;

            toolbar.Tray.Remove(toolbar);
        }

        void RemoveToolbarsFromTray(IList items)
        {
            foreach (TalrovelToolBar toolbar in items)
                RemoveToolbarFromTray(toolbar);
        }
    }
}
