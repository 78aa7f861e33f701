using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZalroZo.Haustechnik.Beschriftung.Repositories
{
    /// <summary>
    /// Die Beschriftungsvorlagen: die Standardvorlagen (die Vorlagendateien im Vorlagenverzeichnis) und die Datei der
    /// Vorlagen des Benutzers.
    /// </summary>
    public static class BeschriftungsvorlagenRepository
    {
        /// <summary>
        /// Der Name der Datei der Vorlagen des Benutzers (je Projekt im Vorlagenverzeichnis).
        /// </summary>
        public const string UserVorlagenFile = "Benutzervorlagen.xml";

        /// <summary>
        /// Das Verzeichnis der Beschriftungsvorlagen (Einstellung der Haustechnik).
        /// </summary>
        public static string VorlagenVerzeichnis
        {
            get { return ZalroZo.Haustechnik.Settings.Settings.BeschriftungsVorlagenVerzeichnis; }
        }

        /// <summary>
        /// Die Standardvorlagen: jede Vorlagendatei (*.beschriftungsvorlage) des Vorlagenverzeichnisses mit ihren Daten,
        /// nach Namen geordnet.
        /// </summary>
        public static IEnumerable<BeschriftungsVorlage> LoadStandardVorlagen()
        {
            if (!Directory.Exists(VorlagenVerzeichnis))
            {
                return Enumerable.Empty<BeschriftungsVorlage>();
            }
            return Directory.GetFiles(VorlagenVerzeichnis, "*" + BeschriftungsVorlage.FileExtension)
                .OrderBy(file => file)
                .Select(file =>
                {
                    var vorlage = new BeschriftungsVorlage(file);
                    vorlage.LoadDataSet();
                    return vorlage;
                })
                .ToList();
        }
    }
}
