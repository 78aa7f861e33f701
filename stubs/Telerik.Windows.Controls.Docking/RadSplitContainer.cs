// Stand-in for Telerik's RadSplitContainer (Telerik UI for WPF is not served by any registry).
using System.Windows.Controls;
using Telerik.Windows.Controls.Docking;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// Holds the <see cref="RadPaneGroup"/>s docked at one side of a <see cref="RadDocking"/>.
    /// </summary>
    public class RadSplitContainer : ItemsControl
    {
        /// <summary>
        /// A plain property here, unlike Telerik's dependency property, so a XAML binding to it
        /// fails.
        /// </summary>
        public Orientation Orientation { get; set; }

        /// <summary>
        /// The side of the docking the container is docked at.
        /// </summary>
        public DockState InitialPosition { get; set; }
    }
}
