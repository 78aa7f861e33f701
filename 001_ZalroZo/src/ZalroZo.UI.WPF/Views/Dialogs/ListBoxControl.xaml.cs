#region

using System.Windows.Controls;
using System.Windows.Input;

using ZalroZo.Engine.ViewModels;

#endregion

namespace ZalroZo.UI.WPF.Views.Dialogs
{
    /// <summary>
    ///     Interaction logic for ListBoxControl.xaml
    /// </summary>
    public partial class ListBoxControl : DialogUserControl
    {
        private void ListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // the double-clicked entry is taken as with OK
            ViewModel.OKCommand.Execute(null);
        } // ListBox_MouseDoubleClick

        /// <summary>
        ///     Die in der Liste gewählten Objekte sind die des ViewModels.
        /// </summary>
        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The cast requires the ViewModel to be a ListBoxSelectionViewModel. Only the change
            // is applied, so SelectedItems must start out matching the list's selection.
            var selection = ((ListBoxSelectionViewModel)ViewModel).SelectedItems;
            foreach (object item in e.RemovedItems)
            {
                selection.Remove(item);
            }
            foreach (object item in e.AddedItems)
            {
                selection.Add(item);
            }
        }

        public ListBoxControl() { InitializeComponent(); }
    } // ListBoxControl
} // namespace
