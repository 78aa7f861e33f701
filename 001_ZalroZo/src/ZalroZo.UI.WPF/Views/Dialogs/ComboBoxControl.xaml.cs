/*
 * Lets a double-click on the combo box confirm the dialog by running the view model's OK command.
 */
using System.Windows;
using System.Windows.Input;

using ZalroZo.Engine.ViewModels;

namespace ZalroZo.UI.WPF.Views.Dialogs {
    public partial class ComboBoxControl {
        public ComboBoxControl() {
            InitializeComponent();
        }
        private void ComboBox_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            // Double-clicks made before a view model is set are ignored.
            if(ViewModel != null)
                ViewModel.OKCommand.Execute(null);
        }
    }
}
