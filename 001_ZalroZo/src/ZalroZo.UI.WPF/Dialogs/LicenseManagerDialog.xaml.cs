namespace ZalroZo.UI.WPF.Dialogs
{
    /// <summary>
    /// Der Dialog der Lizenzverwaltung.
    /// </summary>
    public partial class LicenseManagerDialog
    {
        public LicenseManagerDialog()
        {
            InitializeComponent();
        }
    }
}
