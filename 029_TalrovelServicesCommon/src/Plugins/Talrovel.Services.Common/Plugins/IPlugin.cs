using System.Collections.Generic;
using System.Reflection;
using System.Windows.Media;

namespace Talrovel.Services.Plugins
{
    /// <summary>
    /// Contract each plugin implements. The loader calls OnLoadingPlugin after loading this plugin,
    /// and OnTerminatingPlugin when it ends; GetInfos supplies the about dialog.
    /// </summary>
    public interface IPlugin
    {
        #region Members

        /// <summary>
        /// Wird aufgerufen, nachdem das Plugin geladen wurde.
        /// </summary>
        void OnLoadingPlugin();

        /// <summary>
        /// Counterpart to OnLoadingPlugin for when the whole set of plugins is loaded, so work that
        /// needs other plugins fits here.
        /// </summary>
        void OnPluginsLoaded();

        /// <summary>
        /// Wird aufgerufen, wenn das Plugin beendet wird.
        /// </summary>
        void OnTerminatingPlugin();

        /// <summary>
        /// Ruft die Informationen ab, welche im AboutDialog angezeigt werden.
        /// </summary>
        IEnumerable<KeyValuePair<string, string>> GetInfos();

        #endregion Members

        #region Properties

        /// <summary>
        /// Gets the assembly.
        /// </summary>
        Assembly Assembly { get; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets a Image for the plugin.
        /// </summary>
        ImageSource Image { get; }

        /// <summary>
        /// Gets the name of the plugin.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the version.
        /// </summary>
        System.Version Version { get; }

        #endregion Properties
    }
}
