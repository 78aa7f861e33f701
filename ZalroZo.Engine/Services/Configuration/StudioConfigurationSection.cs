using System.Configuration;

namespace ZalroZo.Engine.Services.Configuration
{
    /// <summary>
    /// Basisklasse der Konfigurationsabschnitte des Studios und seiner Plugins.
    /// </summary>
    public abstract class StudioConfigurationSection : ConfigurationSection
    {
        /// <summary>
        /// Gibt den Abschnitt eines Typs aus der Konfiguration der Anwendung zurück, der unter dem Namen des Typs
        /// deklariert ist, oder <c>null</c>, wenn er dort nicht deklariert ist.
        /// </summary>
        public static T GetConfiguration<T>() where T : StudioConfigurationSection
        {
            return StudioConfigurationManager.GetSection(typeof(T).Name, true, StudioConfigurationLevel.Application) as T;
        }
    }
}
