/*
 * User control that turns a flat list of options tree items into categories for a tree view. When
 * the TreeItems dependency property changes, the items are sorted by priority, placed into
 * categories named after their path parts, and the first top-level tree entry is selected. When
 * the selection changes, the panel view models of the items involved are notified.
 */
namespace ZalroZo.UI.WPF.Views.Dialogs.StandardDialogs
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using ZalroZo.UI.WPF.ViewModels;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using Telerik.Windows.Controls;

    public partial class OptionenEditorTreeViewControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Registering the change callback means every new TreeItems value, including one set by a
        /// binding, runs OnTreeItemsChangedCallBack.
        /// </summary>
        public static readonly DependencyProperty TreeItemsProperty = DependencyProperty.Register("TreeItems", typeof(IEnumerable<OptionenTreeItem>), typeof(OptionenEditorTreeViewControl), new PropertyMetadata(OnTreeItemsChangedCallBack));

        private ObservableCollection<Category> _categories = new ObservableCollection<Category>();
        private OptionenEditorDialogViewModel _viewModel;

        public ObservableCollection<Category> Categories
        {
            get
            {
                return _categories;
            }
            set
            {
                _categories = value;
                OnPropertyChanged();
            }
        }

        public IEnumerable<OptionenTreeItem> TreeItems
        {
            get
            {
                return (IEnumerable<OptionenTreeItem>)GetValue(TreeItemsProperty);
            }
            set
            {
                SetValue(TreeItemsProperty, value);
            }
        }
        
        public OptionenEditorTreeViewControl()
        {
            InitializeComponent();
            Loaded += OptionenEditorTreeViewControl_OnLoaded;
        }

        private static void OnTreeItemsChangedCallBack(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var control = (OptionenEditorTreeViewControl)dependencyObject;
            var list = control.TreeItems.OrderBy(o=>o.Priority).ToList();
            if (control._viewModel == null) {
                // The DataContext is cast once and cached. A DataContext that is not an options
                // dialog view model makes the cast throw.
                control._viewModel = (OptionenEditorDialogViewModel)control.DataContext;
            }
            foreach (var i in list) {
                // Blank path parts are dropped first, and the starting category is the one named
                // "Basic", which may be null.
                control.AddItem(i, i.OptionenPathParts.Where(o => !string.IsNullOrWhiteSpace(o)).ToList(), control.Categories.FirstOrDefault(cat => cat.Bezeichnung == "Basic"));
            }
            control.PreselectFirstItem();
        }

        protected virtual void OnRegelnChanged(){}

        /// <summary>
        /// Walks the path one element at a time and removes each element from the list it was
        /// given. Every element but the last names a top-level category, created when absent, and
        /// the option goes into the category of the second-to-last element. For example, A, B, C
        /// adds categories A and B side by side and puts the option into B, while a single element
        /// puts it into the starting category. An empty list makes First throw.
        /// </summary>
        private void AddItem(OptionenTreeItem treeItem, ICollection<string> pathElements, Category categoryToAdd)
        {
            string currentElement = pathElements.First();
            if (pathElements.Count == 1) {
                AddOption(categoryToAdd, treeItem);
                return;
            }
            pathElements.Remove(currentElement);

            var category = Categories.FirstOrDefault(cat => cat.Bezeichnung == currentElement);
            if (category == null) {
                category = new Category { Bezeichnung = currentElement };
                Categories.Add(category);
            }
            AddItem(treeItem, pathElements, category);
        }
        private void AddOption(Category category, OptionenTreeItem treeItem)
        {
            // With no category, as when no "Basic" category exists for a single-part path, the
            // item is not added.
            if (category == null) {
                return;
            }
            var option = new Options { OptionenTreeItem = treeItem };
            category.Options.Add(option);
        }

        private string GetOptionenFullPath(OptionenTreeItem treeItem)
        {
            // Joins the parts with backslashes, so A and B give A\B, and a null item gives an
            // empty string.
            return treeItem == null ? string.Empty : string.Join(@"\", treeItem.OptionenPathParts);
        }

        private void RadTreeView_OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Only the first added item and the first removed item are checked, and only when the
            // arguments are the Telerik tree's RadSelectionChangedEventArgs.
            var changedArgs = e as RadSelectionChangedEventArgs;
            if (changedArgs != null) {
                var item = changedArgs.AddedItems.Count > 0 ? changedArgs.AddedItems[0] as OptionenTreeItem : null;
                var oldItem = changedArgs.RemovedItems.Count > 0 ? changedArgs.RemovedItems[0] as OptionenTreeItem : null;
                if (item != null && item.PanelViewModel != null) {
                    item.PanelViewModel.OnActivatingPanel();
                }
                if (oldItem != null && oldItem.PanelViewModel != null) {
                    oldItem.PanelViewModel.OnActivatingPanel();
                }
            }
        }

        private void OptionenEditorTreeViewControl_OnLoaded(object sender, RoutedEventArgs e)
        {
        }
        private void PreselectFirstItem()
        {
            var first = RadTreeView.Items.OfType<OptionenTreeItem>().FirstOrDefault();
            if (first != null) {
                RadTreeView.SelectedItem = first;
                // Refreshing the DataContext binding of TreeViewControl makes it read its source
                // again after the selection has changed.
                TreeViewControl.GetBindingExpression(UserControl.DataContextProperty).UpdateTarget();
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
