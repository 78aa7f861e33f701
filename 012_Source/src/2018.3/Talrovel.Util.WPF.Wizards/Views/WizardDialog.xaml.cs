namespace Talrovel.Util.WPF.Wizards.Views
{
    using System;
    using System.Windows;

    /// <summary>
    /// Interaction logic for WizardDialog.xaml
    /// </summary>
    public partial class WizardDialog : Window
    {
        public WizardDialog()
        {
            InitializeComponent();
        }

        public Wizard Wizard
        {
            get { return null; }
            set { }
        }

        private void value_CloseWizard(object sender, EventArgs e)
        {
        }

        private void Window_SourceInitialized(object sender, EventArgs e)
        {
        }
    }
}
