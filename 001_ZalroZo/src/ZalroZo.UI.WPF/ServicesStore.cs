using System.Windows;
using ZalroZo.Engine.Services.Configuration;
using ZalroZo.UI.WPF.Views;

namespace ZalroZo.UI.WPF
{
    /// <summary>
    /// Der Zugang der Oberfläche zu den Diensten des Studios (im Container von <see cref="ApplicationCore"/>).
    /// </summary>
    internal static class ServicesStore
    {
        /// <summary>
        /// Erzeugt Dienste über den Container der Anwendung.
        /// </summary>
        public static ApplicationController ServiceProvider
        {
            get { return ApplicationCore.Current.ApplicationController; }
        }

        /// <summary>
        /// Die Dienste der Oberfläche: Ansichten und Fenster.
        /// </summary>
        public static UIService UIServiceInstance { get; } = new UIService();

        /// <summary>
        /// Die Konfiguration der Anwendung.
        /// </summary>
        public static ConfigurationService ConfigurationServiceInstance { get; } = new ConfigurationService();

        /// <summary>
        /// Erzeugt Ansichten und kennt die Fenster der Anwendung.
        /// </summary>
        internal class UIService
        {
            /// <summary>
            /// Erzeugt eine Ansicht mit den Diensten, die sie verlangt.
            /// </summary>
            public T ResolveView<T>() where T : BaseView
            {
                return (T)ServiceProvider.Resolve(typeof(T));
            }

            public WindowCollection Windows
            {
                get { return Application.Current.Windows; }
            }
        }

        /// <summary>
        /// Liest die Konfigurationsabschnitte der Anwendung.
        /// </summary>
        internal class ConfigurationService
        {
            /// <summary>
            /// Der Abschnitt der Anwendungskonfiguration; er wird beim nächsten Speichern geschrieben, auch wenn er noch fehlt.
            /// </summary>
            public StudioConfigurationSection GetSection(string sectionName)
            {
                return StudioConfigurationManager.GetSection(sectionName, true, StudioConfigurationLevel.Application);
            }
        }
    }
}
