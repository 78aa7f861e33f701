#region

using System.Windows.Input;

using ZalroZo.Engine.ViewModels;

#endregion

namespace ZalroZo.UI.WPF.Views.Dialogs
{
    /// <summary>
    ///     Interaction logic for SortedSelectionControl.xaml
    /// </summary>
    public partial class SortedSelectionControl : DialogUserControl
    {
        private void LeftListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click with no available entry selected does nothing.
            if (SortedSelectionViewModel.SelectedAvailable != null)
            {
                /* Wenn einer der verfügbaren Einträge selektiert ist, dann diesen nach rechst verschieben und den Verfübgaren
                Verweiss auf null setzen */
                SortedSelectionViewModel.SelectedItem = SortedSelectionViewModel.SelectedAvailable;
                // SelectedItem is set to the available entry before MoveNextCommand runs, so the
                // command finds it there.
                SortedSelectionViewModel.MoveNextCommand.Execute(null);
                SortedSelectionViewModel.SelectedAvailable = null;
            }
        } // LeftListBox_MouseDoubleClick

        private void RightListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (SortedSelectionViewModel.SelectedItem != null)
            {
                //* Wenn einer der Einträge in der zweiten Liste selektiert ist, dann entfernen wir diesen aus der zweiten Liste */
                SortedSelectionViewModel.MovePreviousCommand.Execute(null);
                // Cleared after the move, so a further double-click without a new selection does
                // nothing.
                SortedSelectionViewModel.SelectedItem = null;
            }
        } // RightListBox_MouseDoubleClick


        public SortedSelectionControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The cast throws if ViewModel holds a different type.
        /// </summary>
        public SortedSelectionViewModel SortedSelectionViewModel { get => (SortedSelectionViewModel)ViewModel; set => ViewModel = value; }

        private void LeftListBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // an entry is marked in one of the lists at a time
            if (e.AddedItems.Count > 0)
                RightListBox.UnselectAll();
        }

        private void RightListBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Mirrors the left list: a new selection here clears the other list.
            if (e.AddedItems.Count > 0)
                LeftListBox.UnselectAll();
        }
    } // SortedSelectionControl
} // namespace
