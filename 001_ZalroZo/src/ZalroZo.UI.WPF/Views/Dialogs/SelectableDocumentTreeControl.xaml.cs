/*
 * Code-behind for a document tree dialog that refreshes its SelectableDocumentTreeViewModel each
 * time one is assigned. Once the dialog is loaded, it focuses and selects the top-level item at
 * index 1 of _projectTree. If WPF has not yet generated that item's container, the selection waits
 * for it.
 */
#region

using System;
using System.Windows;
using System.Windows.Controls;

using ZalroZo.Engine.ViewModels;

using VM = ZalroZo.Engine.ViewModels.SelectableDocumentTreeViewModel;

#endregion

namespace ZalroZo.UI.WPF.Views.Dialogs
{
    /// <summary>
    ///     Interaction logic for SelectableDocumentTreeControl.xaml
    /// </summary>
    public partial class SelectableDocumentTreeControl : DialogUserControl
    {
        private void _Dialog_Loaded(object sender, RoutedEventArgs e) { SelectFirstFolderItem(); }

        /// <summary>
        /// Returns true on every path, including when the index is past the item count and nothing
        /// is selected. When the container is missing, a StatusChanged handler retries on each
        /// generator status change and unhooks itself once the container exists.
        /// </summary>
        private bool SelectFolderItemAt(ItemsControl parentContainer, int index)
        {
            if (parentContainer.Items.Count > index)
            {
                var currentContainer = (TreeViewItem)parentContainer.ItemContainerGenerator.ContainerFromIndex(index);
                if (currentContainer != null)
                {
                    currentContainer.Focus();
                    currentContainer.IsSelected = true;
                    return true;
                }
                else
                {
                    // Declared as null first so the lambda can refer to itself when it
                    // unsubscribes.
                    EventHandler eventHandler = null;
                    eventHandler = (d, e) =>
                    {
                        currentContainer = (TreeViewItem)parentContainer.ItemContainerGenerator.ContainerFromIndex(index);
                        if (currentContainer != null)
                        {
                            parentContainer.ItemContainerGenerator.StatusChanged -= eventHandler;
                            currentContainer.Focus();
                            currentContainer.IsSelected = true;
                        }
                    };
                    parentContainer.ItemContainerGenerator.StatusChanged += eventHandler;
                }
            }
            return true;
        }

        /// <summary>
        /// Index 1 is the second top-level item, not the first.
        /// </summary>
        public void SelectFirstFolderItem() { SelectFolderItemAt(_projectTree, 1); }

        protected override void OnViewModelChanged()
        {
            base.OnViewModelChanged();
            (ViewModel as VM).Refresh();
        } // OnViewModelChanged

        public SelectableDocumentTreeControl() { InitializeComponent(); }
    } // SelectableDocumentTreeControl
} // namespace
