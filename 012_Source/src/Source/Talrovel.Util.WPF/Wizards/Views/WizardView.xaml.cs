/*
 * Code-behind for a wizard view whose help button runs HelpCommand on its DataContext, which must
 * be a WizardBase or the cast throws.
 */
using System.Windows;
using System.Windows.Controls;

namespace Talrovel.Util.WPF.Wizards.Views
{
    /// <summary>
    /// Interaction logic for WizardView.xaml
    /// </summary>
    public partial class WizardView : UserControl
    {
        public WizardView()
        {
            InitializeComponent();
        }

        private void BtnHelp_OnClick(object sender, RoutedEventArgs e)
        {
            ((WizardBase)DataContext).HelpCommand.Execute(null);
        }
    }
}
