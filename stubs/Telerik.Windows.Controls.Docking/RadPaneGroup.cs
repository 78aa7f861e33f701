// Stand-in for Telerik's RadPaneGroup (Telerik UI for WPF is not served by any registry): a tab control of panes.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// A group of <see cref="RadPane"/>s shown as tabs; the pane the user selects becomes the active pane
    /// of the <see cref="RadDocking"/> the group is in.
    /// </summary>
    public class RadPaneGroup : TabControl
    {
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            var pane = SelectedItem as RadPane;
            RadDocking docking = FindDocking();
            if (pane != null && docking != null)
            {
                docking.ActivePane = pane;
            }
        }

        /// <summary>
        /// The docking the group is in: up the visual tree (a group in the document host is only a visual
        /// child of the docking), else up the logical tree (before the docking is shown).
        /// </summary>
        private RadDocking FindDocking()
        {
            DependencyObject element = this;
            while (element != null && !(element is RadDocking))
            {
                element = (element is Visual ? VisualTreeHelper.GetParent(element) : null) ?? LogicalTreeHelper.GetParent(element);
            }
            return (RadDocking)element;
        }
    }
}
