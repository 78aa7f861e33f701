using System.Windows;

namespace ZalroZo.UI.WPF.Dialogs.PDFreport
{
    /// <summary>
    /// Der Dialog zum Projektdeckblatt: wohin der PDF-Bericht geschrieben wird.
    /// </summary>
    public partial class PDFReportWindow
    {
        public PDFReportWindow()
        {
            InitializeComponent();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
