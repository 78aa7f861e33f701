using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talrovel.Services.Plugins
{
    public interface IPluginService
    {
        #region Members

        /// <summary>
        /// Lädt alle Plugins im entsprechenden Verzeichnis asynchron.
        /// </summary>
        /// <param name="directory">Das Verzeichnis, in dem nach Plugins gesucht werden soll.</param>
        /// <returns></returns>
        Task LoadPlugins(string directory);

        /// <summary>
        /// Gibt eine Auflistung der geladenen Plugins zurück
        /// </summary>
        IEnumerable<IPlugin> LoadedPlugins { get; }

        #endregion Members
    }
}
