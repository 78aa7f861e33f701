namespace ZalroZo.Engine.Services.Configuration
{
    /// <summary>
    /// Die Ebene, auf der eine Konfiguration gespeichert wird.
    /// </summary>
    public enum StudioConfigurationLevel
    {
        /// <summary>
        /// Die Konfigurationsdatei der Anwendung.
        /// </summary>
        Application,
    }
}
