namespace ZalroZo.Engine.Infos
{
    /// <summary>
    /// Informationen über die laufende Anwendung.
    /// </summary>
    public interface IApplicationInfo
    {
        /// <summary>
        /// Verzeichnis, in dem die Anwendung (und ihre Plugins) liegt.
        /// </summary>
        string ApplicationLocation { get; }

        /// <summary>
        /// Version, Erstellungsdatum, Kultur und Autor der Anwendung.
        /// </summary>
        ApplicationInformation ApplicationInformation { get; }
    }
}
