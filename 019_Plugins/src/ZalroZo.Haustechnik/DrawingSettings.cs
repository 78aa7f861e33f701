using ZalroZo.CadApi.DocumentHandling;

namespace ZalroZo.Haustechnik
{
    /// <summary>
    /// Die Einstellungen einer Zeichnung: ihr Gewerk, der Hersteller ihrer Symbole und das Projekt.
    /// Sie werden mit den Dokumenteigenschaften der Zeichnung gespeichert.
    /// </summary>
    public class DrawingSettings
    {
        /// <summary>
        /// Die Einstellungen einer neuen Zeichnung.
        /// </summary>
        public static DrawingSettings Default
        {
            get { return new DrawingSettings { Gewerk = Gewerk.ALL, Manufacturer = "Talrovel" }; }
        }

        public Gewerk Gewerk { get; set; }

        /// <summary>
        /// Der Hersteller, dessen Symbole die Zeichnung verwendet.
        /// </summary>
        public string Manufacturer { get; set; }

        public string ProjectName { get; set; }

        /// <summary>
        /// Die Einstellungen, die in der Zeichnung gespeichert sind; ohne Zeichnung oder gespeicherte Einstellungen
        /// <see cref="Default"/>.
        /// </summary>
        public static DrawingSettings Load(CadDocument cadDocument)
        {
            var settings = cadDocument == null ? null : cadDocument.DocumentProperties[DocumentProperty.DrawingSettings].Value as DrawingSettings;
            return settings ?? Default;
        }

        /// <summary>
        /// Speichert die Einstellungen in der Zeichnung.
        /// </summary>
        public void Save(CadDocument cadDocument)
        {
            cadDocument.SetProperty(DocumentProperty.DrawingSettings, this);
        }
    }
}
