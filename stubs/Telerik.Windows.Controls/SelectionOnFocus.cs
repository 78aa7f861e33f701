// Stand-in for Telerik's SelectionOnFocus (Telerik UI for WPF, not served by any registry).
namespace Telerik.Windows.Controls
{
    /// <summary>
    /// What an input control selects when it gets the focus.
    /// </summary>
    public enum SelectionOnFocus
    {
        Unchanged,
        SelectAll,
    }
}
