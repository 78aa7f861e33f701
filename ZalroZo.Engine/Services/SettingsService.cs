using System;
using System.Configuration;

namespace ZalroZo.Engine.Services
{
    /// <summary>
    /// Die Einstellungen der Anwendung zum Arbeiten mit Zeichnungen (appSettings der Anwendung).
    /// </summary>
    public static class SettingsService
    {
        /// <summary>
        /// Der Ordner der Zeichnungen: die Einstellung "CadPath", sonst der Dokumentenordner des Benutzers.
        /// </summary>
        public static string GetCadPath()
        {
            return ConfigurationManager.AppSettings["CadPath"] ?? Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }

        /// <summary>
        /// Gibt an, ob für den Befehl eingestellt ist, dass er eine neue Sitzung beginnt (Einstellung
        /// "NewSession.&lt;Befehl&gt;" = true).
        /// </summary>
        public static bool IsNewSessionSettingsSelected(string command)
        {
            bool selected;
            return bool.TryParse(ConfigurationManager.AppSettings["NewSession." + command], out selected) && selected;
        }
    }
}
