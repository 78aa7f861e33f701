using System.Configuration;

namespace ZalroZo.Engine.Services.Configuration
{
    /// <summary>
    /// Eine Auflistung von Konfigurationselementen des Typs <typeparamref name="T"/>;
    /// die Unterklasse bestimmt den Schlüssel eines Elements.
    /// </summary>
    public abstract class ConfigurationElementCollection<T> : ConfigurationElementCollection
        where T : ConfigurationElement, new()
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new T();
        }
    }
}
