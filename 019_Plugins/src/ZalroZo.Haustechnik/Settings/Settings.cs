using System;
using System.IO;

namespace ZalroZo.Haustechnik.Settings
{
    /// <summary>
    /// Die Einstellungen der Beschriftung der Haustechnik: wie die Laufrichtung der Beschriftungen ausgewogen wird, wo
    /// die Beschriftungsvorlagen liegen und wie bereits beschriftete Objekte behandelt werden.
    /// </summary>
    public static class Settings
    {
        static Settings()
        {
            BeschriftungsVorlagenVerzeichnis = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Beschriftungsvorlagen");
            ConfigSettings = new ConfigSettings();
        }

        /// <summary>
        /// Gibt an, ob die Laufrichtung der Beschriftungen ausgewogen wird.
        /// </summary>
        public static bool BeschriftungLaufrichtungAusgewogen { get; set; }

        /// <summary>
        /// Die Toleranz der Laufrichtung am Ende eines Strangs.
        /// </summary>
        public static double BeschriftungslaufrichtungToleranzAmEnde { get; set; }

        /// <summary>
        /// Die Toleranz der Laufrichtung innerhalb einer Etage.
        /// </summary>
        public static double BeschriftungslaufrichtungToleranzEtage { get; set; }

        /// <summary>
        /// Das Verzeichnis der Beschriftungsvorlagen (*.beschriftungsvorlage); ohne gesetztes "Beschriftungsvorlagen"
        /// neben der Anwendung.
        /// </summary>
        public static string BeschriftungsVorlagenVerzeichnis { get; set; }

        /// <summary>
        /// Wie die automatische Beschriftung bereits beschriftete Objekte behandelt.
        /// </summary>
        public static ConfigSettings ConfigSettings { get; private set; }
    }
}
