using System;
using System.IO;
using System.Runtime.Serialization;

namespace ZalroZo.Haustechnik.Configuration
{
    /// <summary>
    /// Die Datei der Einstellungen der Texte der Zeichnung (<see cref="TextDrawingSetting"/>) in den Anwendungsdaten des
    /// Benutzers.
    /// </summary>
    public class TextDrawingEntitiesConfigurationFile
    {
        private static readonly TextDrawingEntitiesConfigurationFile _instance = new TextDrawingEntitiesConfigurationFile();

        public static TextDrawingEntitiesConfigurationFile Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Der Pfad der Datei: "ZalroZo\TextDrawingEntities.xml" in den Anwendungsdaten des Benutzers.
        /// </summary>
        public static string GetConfigurationFilePath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZalroZo", "TextDrawingEntities.xml");
        }

        /// <summary>
        /// Liest die Einstellungen aus der Datei in <paramref name="setting"/>; ohne Datei bleiben seine Werte.
        /// </summary>
        public void LoadFromUserAppDataSetting(string fileName, TextDrawingSetting setting)
        {
            if (!File.Exists(fileName))
            {
                return;
            }
            using (FileStream stream = File.OpenRead(fileName))
            {
                var gelesen = (TextDrawingSetting)new DataContractSerializer(typeof(TextDrawingSetting)).ReadObject(stream);
                setting.TextHöhe = gelesen.TextHöhe;
            }
        }

        /// <summary>
        /// Kleinster und größter Wert der Einstellung der Texte (die Datei führt keine eigenen Grenzen: die Vorgaben).
        /// </summary>
        public double[] GetMinMaxFromConfigurationFileSetting(string name)
        {
            return MinMaxDefaults.GetMinMaxDefaults("text", name);
        }
    }
}
