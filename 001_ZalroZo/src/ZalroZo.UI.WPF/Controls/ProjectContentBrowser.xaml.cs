using System.Windows.Controls;
using System.Windows.Input;
using ZalroZo.Engine.DocumentModel;
using ZalroZo.UI.WPF.Views.Container;

namespace ZalroZo.UI.WPF.Controls
{
    /// <summary>
    /// Der Baum mit den Ordnern und Dokumenten eines Projekts im Projektexplorer.
    /// </summary>
    public partial class ProjectContentBrowser
    {
        public ProjectContentBrowser()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Öffnet das markierte Dokument im Studio.
        /// </summary>
        private void TreeView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var document = ((TreeView)sender).SelectedItem as DocumentBase;
            if (document != null)
            {
                DocumentsContainer.Instance.Open(document, DocumentEventArgs.Projektfenster);
            }
        }
    }
}
