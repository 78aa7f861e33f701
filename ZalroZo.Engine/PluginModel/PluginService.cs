using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Talrovel.Services.Plugins;
using Unity;

namespace ZalroZo.Engine.PluginModel
{
    /// <summary>
    /// Lädt die Plugins: jede Assembly eines Verzeichnisses, die auf ZalroZo.Engine verweist, ist eine
    /// Plugin-Assembly; jede <see cref="PluginBase"/>-Unterklasse darin wird vom Container erzeugt.
    /// </summary>
    public class PluginService : IPluginService
    {
        private readonly IUnityContainer _container;
        private readonly List<PluginBase> _plugins = new List<PluginBase>();
        private readonly List<Assembly> _loadedAssemblies = new List<Assembly>();
        private readonly ReflectionLogger _reflectionLogger = new ReflectionLogger();
        /// <summary>
        /// Replaced on every LoadPlugins call; it then holds the types of all loaded assemblies,
        /// not only the new ones.
        /// </summary>
        private List<Type> _types = new List<Type>();

        public PluginService(IUnityContainer container)
        {
            _container = container;
        }

        public event EventHandler ApplicationStartup;

        public event EventHandler EditorStartup;

        public IEnumerable<IPlugin> LoadedPlugins
        {
            get { return _plugins.Select(plugin => (IPlugin)new PluginInfo(plugin)).ToList(); }
        }

        public List<Assembly> LoadedAssemblies
        {
            get { return _loadedAssemblies; }
        }

        public IEnumerable<Type> Types
        {
            get { return _types; }
        }

        public ReflectionLogger ReflectionLogger
        {
            get { return _reflectionLogger; }
        }

        public IEnumerable<Type> TypesWithName(string pattern)
        {
            // '%' is the only wildcard and matches any run of characters; the rest is literal and
            // must cover the whole name, case-sensitively. "Smart%Options" matches
            // "SmartPipeOptions".
            var regex = new Regex("^" + string.Join(".*", pattern.Split('%').Select(Regex.Escape)) + "$");
            return _types.Where(type => regex.IsMatch(type.Name));
        }

        /// <summary>
        /// Lädt alle Plugins im Verzeichnis und ruft ihre <see cref="PluginBase.OnLoadingPlugin"/>,
        /// danach ihre <see cref="PluginBase.OnPluginsLoaded"/> auf.
        /// </summary>
        public Task LoadPlugins(string directory)
        {
            string engineName = typeof(PluginBase).Assembly.GetName().Name;
            var newAssemblies = new List<Assembly>();
            // Non-.NET files throw BadImageFormatException and are skipped; any other load error
            // reaches the caller.
            foreach (string file in Directory.GetFiles(directory, "*.dll"))
            {
                Assembly assembly;
                try
                {
                    assembly = Assembly.LoadFrom(file);
                }
                catch (BadImageFormatException)
                {
                    continue;
                }
                // An assembly already taken by an earlier call is not added again, so its plugins
                // are never created twice.
                if (!_loadedAssemblies.Contains(assembly) && assembly.GetReferencedAssemblies().Any(name => name.Name == engineName))
                {
                    _loadedAssemblies.Add(assembly);
                    newAssemblies.Add(assembly);
                }
            }

            _types = _loadedAssemblies.SelectMany(GetLoadableTypes).Where(CanSetUp).ToList();

            var loaded = new List<PluginBase>();
            // Plugins of an assembly start after those of the loaded assemblies it references;
            // OrderBy is stable, so equal levels keep reflection order.
            foreach (Type type in _types.Where(t => newAssemblies.Contains(t.Assembly) && !t.IsAbstract && typeof(PluginBase).IsAssignableFrom(t)).OrderBy(t => GetLoadLevel(t.Assembly)))
            {
                try
                {
                    var plugin = (PluginBase)_container.Resolve(type);
                    plugin.OnLoadingPlugin();
                    loaded.Add(plugin);
                }
                catch (Exception ex)
                {
                    // A plugin that fails to resolve or throws in OnLoadingPlugin is logged and
                    // left out; the others still load.
                    _reflectionLogger.Add(type.ToString(), "Das Plugin konnte nicht geladen werden: " + ex.Message);
                }
            }
            // OnPluginsLoaded runs only after every new plugin has finished OnLoadingPlugin, and
            // only for this call's plugins.
            _plugins.AddRange(loaded);
            loaded.ForEach(plugin => plugin.OnPluginsLoaded());

            return Task.FromResult(true);
        }

        /// <summary>
        /// Die Stufe, auf der die Plugins der Assembly starten: nach denen der geladenen Assemblies, die sie verwendet.
        /// </summary>
        private int GetLoadLevel(Assembly assembly)
        {
            // No loaded reference gives 0; referencing such an assembly gives 1; referencing both
            // gives 2.
            return assembly.GetReferencedAssemblies()
                .Select(name => _loadedAssemblies.FirstOrDefault(loaded => loaded.GetName().Name == name.Name))
                .Where(loaded => loaded != null)
                .Select(loaded => GetLoadLevel(loaded) + 1)
                .DefaultIfEmpty(0)
                .Max();
        }

        /// <summary>
        /// Löst <see cref="ApplicationStartup"/> und danach <see cref="EditorStartup"/> aus.
        /// </summary>
        public void RaiseStartupEvents()
        {
            ApplicationStartup?.Invoke(this, EventArgs.Empty);
            EditorStartup?.Invoke(this, EventArgs.Empty);
        }

        private IEnumerable<Type> GetLoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // Only the first loader exception is logged; the types that did load are still
                // returned.
                foreach (Exception loaderException in ex.LoaderExceptions.Where(e => e != null).Take(1))
                {
                    _reflectionLogger.Add(assembly.GetName().Name, "Nicht alle Typen konnten geladen werden: " + loaderException.Message);
                }
                return ex.Types.Where(type => type != null);
            }
        }

        /// <summary>
        /// Gibt an, ob die Laufzeit den Typ mit seinen Basisklassen einrichten kann (z.B. nicht, wenn eine
        /// Basisklasse in einer Assembly liegt, die es hier nicht gibt, wie WPF unter Mono).
        /// </summary>
        private bool CanSetUp(Type type)
        {
            try
            {
                // Die Prüfung richtet den Typ mit seinen Basisklassen ein.
                typeof(PluginBase).IsAssignableFrom(type);
                return true;
            }
            catch (TypeLoadException ex)
            {
                _reflectionLogger.Add(type.ToString(), "Der Typ konnte nicht geladen werden: " + ex.Message);
                return false;
            }
        }
    }
}
