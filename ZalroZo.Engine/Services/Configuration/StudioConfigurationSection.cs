using System.Configuration;

namespace ZalroZo.Engine.Services.Configuration
{
    /// <summary>
    /// Basisklasse der Konfigurationsabschnitte des Studios und seiner Plugins.
    /// </summary>
    public abstract class StudioConfigurationSection : ConfigurationSection
    {
    }
}
