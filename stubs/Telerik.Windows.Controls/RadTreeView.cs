// Stand-in for Telerik's RadTreeView (Telerik UI for WPF is not served by any registry): a WPF TreeView whose
// selected item can be set and bound two-way, reporting changes through SelectionChanged.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// A tree view with a settable <see cref="SelectedItem"/>.
    /// </summary>
    public class RadTreeView : TreeView
    {
        public static readonly new DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(object), typeof(RadTreeView),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedItemPropertyChanged));

        public event SelectionChangedEventHandler SelectionChanged;

        public new object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        protected override void OnSelectedItemChanged(RoutedPropertyChangedEventArgs<object> e)
        {
            base.OnSelectedItemChanged(e);
            SelectedItem = e.NewValue;
        }

        private static void OnSelectedItemPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var treeView = (RadTreeView)d;
            var container = treeView.ItemContainerGenerator.ContainerFromItem(e.NewValue) as TreeViewItem;
            if (container != null)
            {
                container.IsSelected = true;
            }
            object[] removed = e.OldValue == null ? new object[0] : new[] { e.OldValue };
            object[] added = e.NewValue == null ? new object[0] : new[] { e.NewValue };
            treeView.SelectionChanged?.Invoke(treeView, new RadSelectionChangedEventArgs(Selector.SelectionChangedEvent, removed, added));
        }
    }
}
