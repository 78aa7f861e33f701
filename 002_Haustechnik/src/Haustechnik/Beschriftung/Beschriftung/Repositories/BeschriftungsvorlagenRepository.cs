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
        /// Das Verzeichnis der Vorlagen, die mit dem Programm installiert werden ("Beschriftungsvorlagen" neben der Anwendung).
        /// </summary>
        public static string InstallierteVorlagenVerzeichnis
        {
            get { return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Beschriftungsvorlagen"); }
        }

        /// <summary>
        /// Die Standardvorlagen: jede Vorlagendatei (*.beschriftungsvorlage) des Vorlagenverzeichnisses mit ihren Daten,
        /// nach Namen geordnet.
        /// </summary>
        public static IEnumerable<BeschriftungsVorlage> LoadStandardVorlagen()
        {
            return LoadVorlagen(VorlagenVerzeichnis);
        }

        /// <summary>
        /// Die Vorlagen eines Verzeichnisses: jede Vorlagendatei mit ihren Daten, nach Namen geordnet.
        /// </summary>
        public static IEnumerable<BeschriftungsVorlage> LoadVorlagen(string verzeichnis)
        {
            if (!Directory.Exists(verzeichnis))
            {
                return Enumerable.Empty<BeschriftungsVorlage>();
            }
            return Directory.GetFiles(verzeichnis, "*" + BeschriftungsVorlage.FileExtension)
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
