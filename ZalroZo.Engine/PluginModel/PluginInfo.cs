/*
 * Presents a loaded PluginBase to the plugin service as an IPlugin. Every member forwards to the
 * wrapped plugin, and only Image does more: it turns the plugin's resource name into a WPF image,
 * so that WPF stays out of PluginBase.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Media;
using Talrovel.Services.Plugins;
using Talrovel.Util.Graphics;

namespace ZalroZo.Engine.PluginModel
{
    /// <summary>
    /// Ein geladenes Plugin als <see cref="IPlugin"/>.
    /// </summary>
    internal class PluginInfo : IPlugin
    {
        private readonly PluginBase _plugin;

        public PluginInfo(PluginBase plugin)
        {
            _plugin = plugin;
        }

        public Assembly Assembly { get { return _plugin.Assembly; } }

        public string Description { get { return _plugin.Description; } }

        public ImageSource Image
        {
            // A new LazyLoadedImage is built from the plugin's own assembly on every read. If
            // SetImage was never called, the result is null.
            get { return _plugin.ImageName == null ? null : new LazyLoadedImage(Assembly, _plugin.ImageName).Image; }
        }

        public string Name { get { return _plugin.Name; } }

        public Version Version { get { return _plugin.Version; } }

        public void OnLoadingPlugin() { _plugin.OnLoadingPlugin(); }

        public void OnPluginsLoaded() { _plugin.OnPluginsLoaded(); }

        public void OnTerminatingPlugin() { _plugin.OnTerminatingPlugin(); }

        public IEnumerable<KeyValuePair<string, string>> GetInfos() { return _plugin.GetInfos(); }
    }
}
