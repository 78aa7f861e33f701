using System;

namespace ZalroZo.UI.WPF.Icons
{
    /// <summary>
    /// Die Bilder der Fenster und Befehle des Studios.
    /// </summary>
    internal static class StudioIconsProvider
    {
        private const string Blank = "pack://application:,,,/ZalroZo.UI.WPF;component/Images/Blank.png";

        /// <summary>
        /// Das Bild der Konfiguration.
        /// </summary>
        public static Uri ConfigurationIconUri { get; } = new Uri(Blank);

        /// <summary>
        /// Das Fenstersymbol des Konfigurationseditors.
        /// </summary>
        public static Uri ConfigurationWindowIconUri { get; } = new Uri(Blank);
    }
}
