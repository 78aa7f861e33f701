// Stand-in for Telerik's GridViewCellEditEndedEventArgs, GridViewEditAction and GridViewRowItem (RadGridView; Telerik
// UI for WPF is not served by any registry): how the edit of a grid cell ended and the row it was in.
using System.Windows.Controls;

namespace Telerik.Windows.Controls.GridView
{
    /// <summary>
    /// How the edit of a cell ended.
    /// </summary>
    public enum GridViewEditAction
    {
        Commit,
        Cancel,
    }

    /// <summary>
    /// A row of a grid view; its data context is the item it shows.
    /// </summary>
    public class GridViewRowItem : Control
    {
    }

    /// <summary>
    /// The data of the event that the edit of a cell has ended.
    /// </summary>
    public class GridViewCellEditEndedEventArgs : RadRoutedEventArgs
    {
        public GridViewCellEditEndedEventArgs(GridViewRowItem row, GridViewEditAction editAction)
        {
            Row = row;
            EditAction = editAction;
        }

        public GridViewEditAction EditAction { get; private set; }

        public GridViewRowItem Row { get; private set; }
    }
}
