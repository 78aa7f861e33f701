namespace Talrovel.Util.ToolBars
{
    /// <summary>
    /// Docks the toolbars of the current toolbar set in their trays.
    /// </summary>
    public static class DockingManager
    {
        /// <summary>
        /// The active toolbar set of the ToolBarManager; setting it takes the toolbars of the set
        /// active so far out of their trays and docks those of the new one.
        /// </summary>
        public static ToolbarSet CurrentToolbarSet
        {
            get { return ToolBarManager.Instance.ActiveToolbarSet; }
            set
            {
                var manager = ToolBarManager.Instance;
                var current = manager.ActiveToolbarSet;
                if (current == value)
                    return;

                if (current != null)
                {
                    current.Deactivate();
                }
                if (value != null)
                    value.ToolBars.Activate();
                manager.ActiveToolbarSet = value;
            }
        }
    }
}
