// Stand-in for Telerik's RadPane (Telerik UI for WPF is not served by any registry): a tab holding one view.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// A pane of a <see cref="RadDocking"/>: a tab in a <see cref="RadPaneGroup"/> holding one view as its content.
    /// </summary>
    public class RadPane : TabItem
    {
        private bool _isHidden;

        public RadPane()
        {
            IsPinned = true;
        }

        /// <summary>
        /// Whether the pane floats in a window of its own.
        /// </summary>
        public bool IsFloating { get; set; }

        /// <summary>
        /// Whether the pane is closed (hidden); a hidden pane keeps its place.
        /// </summary>
        public bool IsHidden
        {
            get { return _isHidden; }
            set
            {
                _isHidden = value;
                Visibility = value ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Whether the pane stays open (<c>false</c>: it hides itself automatically).
        /// </summary>
        public bool IsPinned { get; set; }

        /// <summary>
        /// Removes the pane from its group.
        /// </summary>
        public void RemoveFromParent()
        {
            var group = Parent as ItemsControl;
            if (group != null)
            {
                group.Items.Remove(this);
            }
        }
    }
}
