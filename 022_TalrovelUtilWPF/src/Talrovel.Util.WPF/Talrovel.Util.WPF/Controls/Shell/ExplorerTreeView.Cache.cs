namespace Talrovel.Util.WPF.Controls.Shell
{
    public partial class ExplorerTreeView
    {
        /// <summary>
        /// Die Symbole der Shell für den Baum.
        /// </summary>
        private readonly ShellDataCache shellDataCacheFull = new ShellDataCache();
    }
}
