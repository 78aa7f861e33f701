// Stand-in for Telerik's RadPaneGroup (Telerik UI for WPF is not served by any registry): a tab control of panes.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// A group of <see cref="RadPane"/>s shown as tabs.
    /// </summary>
    public class RadPaneGroup : TabControl
    {
    }
}
