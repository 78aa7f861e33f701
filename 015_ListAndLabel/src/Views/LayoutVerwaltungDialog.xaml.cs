/*
 * Window for managing report layouts. It reads and writes its view model through DataContext,
 * preselects the first layout on load, and opens the designer when a list entry is double-clicked.
 */
using System.Windows;
using System.Windows.Input;
using Talrovel.Services.Reporting.ListAndLabel.ViewModels;

namespace Talrovel.Services.Reporting.Views
{
    public partial class LayoutVerwaltungDialog : Window
    {
        public LayoutVerwaltungViewModel ViewModel
        {
            get { return DataContext as LayoutVerwaltungViewModel; }
            set { DataContext = value; }
        }

        public LayoutVerwaltungDialog()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Selecting the first entry satisfies the view model's selection predicate, so edit,
            // copy and delete are usable immediately.
            _LayoutListBox.SelectedIndex = 0;
            _LayoutListBox.Focus();
        }

        protected void ListBoxDoubleClick(object sender, MouseButtonEventArgs e)
        {
            (DataContext as LayoutVerwaltungViewModel).EditReportLayout();
        }
    }
}
