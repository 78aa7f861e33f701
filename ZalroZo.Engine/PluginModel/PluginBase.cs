using System;
using System.Collections.Generic;
using System.Reflection;
using ZalroZo.Engine.PluginModel.Menu;

namespace ZalroZo.Engine.PluginModel
{
    /// <summary>
    /// Basisklasse der Plugins: der Plugin-Dienst erzeugt jede Unterklasse in den Plugin-Assemblies
    /// und ruft <see cref="OnLoadingPlugin"/>, danach <see cref="OnPluginsLoaded"/> auf.
    /// </summary>
    /// <remarks>
    /// Als <see cref="Talrovel.Services.Plugins.IPlugin"/> (mit seinem Bild, einem WPF-Typ) erscheint ein Plugin
    /// über <see cref="PluginInfo"/>, damit die Plugins auch ohne WPF (unter Mono) laden.
    /// </remarks>
    public abstract class PluginBase
    {
        protected PluginBase()
            : this(null, null)
        {
        }

        protected PluginBase(string name, string description)
        {
            Name = name ?? GetType().Assembly.GetName().Name;
            Description = description ?? string.Empty;
        }

        public Assembly Assembly
        {
            get { return GetType().Assembly; }
        }

        public string Name { get; private set; }

        public string Description { get; private set; }

        public Version Version
        {
            get { return Assembly.GetName().Version; }
        }

        /// <summary>
        /// Der Name des Bildes des Plugins (eine Ressource seiner Assembly).
        /// </summary>
        internal string ImageName { get; private set; }

        /// <summary>
        /// Setzt das Bild des Plugins auf eine Ressource seiner Assembly, z.B. "Images/plugin_32.png".
        /// </summary>
        protected void SetImage(string imageName)
        {
            ImageName = imageName;
        }

        /// <summary>
        /// Wird aufgerufen, nachdem das Plugin geladen wurde.
        /// </summary>
        public virtual void OnLoadingPlugin()
        {
        }

        /// <summary>
        /// Wird aufgerufen, nachdem alle Plugins geladen wurden.
        /// </summary>
        public virtual void OnPluginsLoaded()
        {
        }

        /// <summary>
        /// Wird aufgerufen, wenn das Plugin beendet wird.
        /// </summary>
        public virtual void OnTerminatingPlugin()
        {
        }

        /// <summary>
        /// Die Informationen, welche im AboutDialog angezeigt werden.
        /// </summary>
        public virtual IEnumerable<KeyValuePair<string, string>> GetInfos()
        {
            yield return new KeyValuePair<string, string>("Name", Name);
            yield return new KeyValuePair<string, string>("Version", Version.ToString());
            yield return new KeyValuePair<string, string>("Beschreibung", Description);
        }

        /// <summary>
        /// Der Kern der laufenden Anwendung (z.B. mit dem Arbeitsbereich der offenen Zeichnung).
        /// </summary>
        protected ApplicationCore Application
        {
            get { return ApplicationCore.Current; }
        }

        /// <summary>
        /// Die Registerkarte des Hauptmenüs mit dem Namen; sie wird angelegt, wenn es sie noch nicht gibt.
        /// </summary>
        protected MenuGroup GetOrCreateMenuTab(string name)
        {
            return ApplicationCore.Current.MainMenu.GetOrCreateMenuGroup(name);
        }
    }
}
