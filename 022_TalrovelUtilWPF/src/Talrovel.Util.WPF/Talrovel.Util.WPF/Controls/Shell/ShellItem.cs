using System.Text;

namespace Talrovel.Util.WPF.Controls.Shell
{
    /// <summary>
    /// Ein Element des Shell-Namensraums (Desktop, Arbeitsplatz, Ordner) in der Ordneransicht.
    /// </summary>
    internal class ShellItem
    {
        private readonly IdList _idList;

        public ShellItem(ShellItem parent, IdList idList, ShellDataCache cache)
        {
            Parent = parent;
            _idList = idList;
            Cache = cache;
        }

        public ShellItem Parent { get; private set; }

        public ShellDataCache Cache { get; private set; }

        /// <summary>
        /// Der Pfad im Dateisystem; leer bei virtuellen Ordnern wie dem Arbeitsplatz.
        /// </summary>
        public string FullPath
        {
            get
            {
                var path = new StringBuilder(260);
                return NativeMethods.SHGetPathFromIDList(_idList.Pidl, path) ? path.ToString() : string.Empty;
            }
        }
    }
}
