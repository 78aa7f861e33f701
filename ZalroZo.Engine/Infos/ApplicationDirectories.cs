using System;
using System.IO;

namespace ZalroZo.Engine.Infos
{
    /// <summary>
    /// Die Verzeichnisse, in denen die Anwendung ihre Daten ablegt.
    /// </summary>
    public class ApplicationDirectories
    {
        /// <summary>
        /// Legt die Verzeichnisse der Anwendung unter den Namen der Firma und des Produkts an.
        /// </summary>
        public ApplicationDirectories(string companyName, string productName)
        {
            ProgramData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), companyName ?? string.Empty, productName ?? string.Empty);
        }

        /// <summary>
        /// Das Datenverzeichnis der Anwendung für alle Benutzer (z.B. C:\ProgramData\Firma\Produkt),
        /// darin z.B. die Datenbanken unter "Database".
        /// </summary>
        public string ProgramData { get; set; }
    }
}
