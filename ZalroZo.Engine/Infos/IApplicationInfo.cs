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

        /// <summary>
        /// Die Firma, welche die Anwendung herausgibt.
        /// </summary>
        string CompanyName { get; }

        /// <summary>
        /// Der Name des Produkts.
        /// </summary>
        string ProductName { get; }

        /// <summary>
        /// Die Verzeichnisse der Anwendung.
        /// </summary>
        ApplicationDirectories Directories { get; }

        /// <summary>
        /// Die Internetseite mit den Aktualisierungen des Produkts (Einstellung "ProductUpdateURL" der Anwendung).
        /// </summary>
        string ProductUpdateURL { get; }

        /// <summary>
        /// Das Verzeichnis des Benutzers für die lokalen Daten der Anwendung (z.B. AppData\Local\Firma\Produkt).
        /// </summary>
        string PersonalLocalAppdataPath { get; }
    }
}
