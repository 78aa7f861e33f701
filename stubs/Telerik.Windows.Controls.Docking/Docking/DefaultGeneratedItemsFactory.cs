// Stand-in for Telerik's Telerik.Windows.Controls.Docking.DefaultGeneratedItemsFactory (not served by any registry).
namespace Telerik.Windows.Controls.Docking
{
    /// <summary>
    /// Creates the items a <see cref="Telerik.Windows.Controls.RadDocking"/> generates, such as the windows of floating panes.
    /// </summary>
    public class DefaultGeneratedItemsFactory
    {
        public virtual ToolWindow CreateToolWindow()
        {
            return new ToolWindow();
        }
    }
}
