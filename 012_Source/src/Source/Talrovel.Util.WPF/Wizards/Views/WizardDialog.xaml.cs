/*
 * Shows a Wizard as a dialog window. Setting Wizard makes it the DataContext and listens for its
 * close event, which sets DialogResult from the wizard's result. At source initialization the
 * system-menu style bit is cleared.
 */
namespace Talrovel.Util.WPF.Wizards.Views
{
    using System;
    using System.Windows;
    using System.Windows.Interop;

    /// <summary>
    /// Interaction logic for WizardDialog.xaml
    /// </summary>
    public partial class WizardDialog : Window
    {
        public WizardDialog()
        {
            InitializeComponent();
        }

        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x80000;

        public Wizard Wizard
        {
            get { return DataContext as Wizard; }
            set
            {
                DataContext = value;
                value.CloseWizard += value_CloseWizard;
            }
        }

        private void value_CloseWizard(object sender, EventArgs e)
        {
            // Assigning DialogResult to a window opened with ShowDialog closes it and becomes
            // ShowDialog's return value.
            DialogResult = Wizard.Result;
        }

        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            // no system menu: the wizard is closed by its own buttons
            IntPtr handle = new WindowInteropHelper(this).Handle;
            // Reads the current style, clears only the WS_SYSMENU bit and writes it back, which
            // also removes the title bar's close button.
            NativeMethods.SetWindowLong(handle, GWL_STYLE, NativeMethods.GetWindowLong(handle, GWL_STYLE) & ~WS_SYSMENU);
        }
    }
}
