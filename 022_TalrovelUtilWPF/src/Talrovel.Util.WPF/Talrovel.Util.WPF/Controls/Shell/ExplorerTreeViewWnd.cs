using System.Windows.Forms;

namespace Talrovel.Util.WPF.Controls.Shell
{
    /// <summary>
    /// Der Baum der Ordneransicht.
    /// </summary>
    internal class ExplorerTreeViewWnd : TreeView
    {
        public ExplorerTreeViewWnd()
        {
            HideSelection = false;
        }
    }
}
