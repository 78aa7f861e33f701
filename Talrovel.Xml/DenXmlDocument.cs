using System;
using System.IO;
using System.Xml;

namespace Talrovel.Xml
{
    /// <summary>
    /// XmlDocument, das zusätzlich die verschlüsselten Dateien der Symbolbibliothek
    /// (groups.sym, GROUP_nnn/*.sym) lesen kann.
    /// </summary>
    public class DenXmlDocument : XmlDocument
    {
        #region Public Methods

        /// <summary>
        /// Lädt eine verschlüsselte XML Datei.
        /// </summary>
        /// <remarks>
        /// Das Verschlüsselungsverfahren der .sym Dateien ist nicht Teil des Quellcodes;
        /// unverschlüsselte Bibliotheken (groups.xml, *.xml) werden mit Load gelesen.
        /// </remarks>
        /// <param name="filename">Die Datei mit dem Pfad</param>
        public void LoadCrypted(string filename)
        {
            if (!File.Exists(filename))
            {
                throw new FileNotFoundException(string.Format("Die Datei '{0}' wurde nicht gefunden!", filename), filename);
            }

            throw new NotSupportedException(string.Format("Die verschlüsselte Datei '{0}' kann nicht gelesen werden: das Verschlüsselungsverfahren ist nicht verfügbar.", filename));
        }

        #endregion
    }
}
