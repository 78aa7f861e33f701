// Stand-in for Telerik's Telerik.Windows.Controls.Docking.DockState (Telerik UI for WPF is not served by any registry).
namespace Telerik.Windows.Controls.Docking
{
    /// <summary>
    /// Where a split container of a <see cref="Telerik.Windows.Controls.RadDocking"/> is docked.
    /// </summary>
    public enum DockState
    {
        DockedLeft,
        DockedBottom,
        DockedRight,
        DockedTop,
        FloatingDockable,
        FloatingOnly,
    }
}
