using System;

namespace Talrovel.Util.ToolBars
{
    /// <summary>
    /// The UI context the toolbar items are shown for (see ToolBarManager.ToolBarContext).
    /// </summary>
    public static class ToolBarContext
    {
        public static event EventHandler ToolBarContextChanged
        {
            add { ToolBarManager.Instance.ToolBarContextChanged += value; }
            remove { ToolBarManager.Instance.ToolBarContextChanged -= value; }
        }
    }
}
