namespace ZalroZo.Engine.Services.Configuration
{
    /// <summary>
    /// Gibt die Konfigurationsabschnitte der Anwendung unter ihrem Namen heraus.
    /// </summary>
    public class StudioSettingsProvider
    {
        private static readonly StudioSettingsProvider _current = new StudioSettingsProvider();

        public static StudioSettingsProvider Current
        {
            get { return _current; }
        }

        /// <summary>
        /// Der in der Konfiguration der Anwendung unter dem Namen deklarierte Abschnitt, <c>null</c>, wenn keiner
        /// deklariert ist. Geänderte Werte schreibt <see cref="StudioConfigurationManager.Save"/>.
        /// </summary>
        public StudioConfigurationSection this[string sectionName]
        {
            get { return StudioConfigurationManager.GetSection(sectionName, true, StudioConfigurationLevel.Application); }
        }
    }
}
