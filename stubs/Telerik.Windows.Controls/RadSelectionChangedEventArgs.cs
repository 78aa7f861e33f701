// Stand-in for Telerik's RadSelectionChangedEventArgs (Telerik UI for WPF is not served by any registry).
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// The items added to and removed from the selection of a Telerik control.
    /// </summary>
    public class RadSelectionChangedEventArgs : SelectionChangedEventArgs
    {
        public RadSelectionChangedEventArgs(RoutedEvent routedEvent, IList removedItems, IList addedItems)
            : base(routedEvent, removedItems, addedItems)
        {
        }
    }
}
