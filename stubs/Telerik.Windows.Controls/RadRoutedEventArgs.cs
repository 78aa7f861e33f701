// Stand-in for Telerik's RadRoutedEventArgs (Telerik UI for WPF is not served by any registry).
using System.Windows;

namespace Telerik.Windows
{
    /// <summary>
    /// The data of a routed event of a Telerik control.
    /// </summary>
    public class RadRoutedEventArgs : RoutedEventArgs
    {
        public RadRoutedEventArgs()
        {
        }

        public RadRoutedEventArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {
        }
    }
}
