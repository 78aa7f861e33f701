using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

namespace Talrovel.Services.Plugins
{
    /// <summary>
    /// LoadPlugins returns a Task, so LoadedPlugins, LoadedAssemblies and Types are complete only
    /// after it finishes. TypesWithName uses '%' as its wildcard, not '*'. ApplicationStartup is
    /// raised before EditorStartup, so editor setup can rely on startup handlers having run.
    /// </summary>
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

        /// <summary>
        /// Die Assemblies der geladenen Plugins.
        /// </summary>
        List<Assembly> LoadedAssemblies { get; }

        /// <summary>
        /// Alle Typen der geladenen Plugin-Assemblies.
        /// </summary>
        IEnumerable<Type> Types { get; }

        /// <summary>
        /// Die Typen, deren Name dem Muster entspricht ('%' steht für beliebige Zeichen).
        /// </summary>
        IEnumerable<Type> TypesWithName(string pattern);

        /// <summary>
        /// Was beim Laden über einzelne Typen berichtet wurde.
        /// </summary>
        ReflectionLogger ReflectionLogger { get; }

        /// <summary>
        /// Wird ausgelöst, wenn die Plugins geladen sind und die Anwendung startet.
        /// </summary>
        event EventHandler ApplicationStartup;

        /// <summary>
        /// Wird nach <see cref="ApplicationStartup"/> ausgelöst, wenn die Editoren starten können.
        /// </summary>
        event EventHandler EditorStartup;

        #endregion Members
    }
}
