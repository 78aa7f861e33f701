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
    }
}
