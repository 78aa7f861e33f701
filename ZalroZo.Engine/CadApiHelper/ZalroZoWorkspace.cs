using System.IO;
using System.Runtime.Serialization;
using ZalroZo.Engine.DocumentModel;

namespace ZalroZo.Engine.CadApiHelper
{
    /// <summary>
    /// Der Arbeitsbereich des Studios für die Plugins: die Daten, die je Projekt abgelegt werden, und die Einstellungen
    /// der Haustechnik.
    /// </summary>
    public class ZalroZoWorkspace
    {
        private static readonly ZalroZoWorkspace _instance = new ZalroZoWorkspace();

        public static ZalroZoWorkspace Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Die Einstellungen der Haustechnik.
        /// </summary>
        public HtSettings HtSettings { get; } = new HtSettings();

        /// <summary>
        /// Liest Daten des aktiven Projekts: die Datei (XML, DataContract) im Unterverzeichnis des Projekts (nach seinem
        /// Namen) des Verzeichnisses; ohne aktives Projekt die Datei im Verzeichnis selbst. Fehlt die Datei, gilt die
        /// Vorgabe; sie wird auf Wunsch als Datei angelegt.
        /// </summary>
        public T LoadProjectDependentData<T>(string verzeichnis, string datei, T vorgabe, bool vorgabeSpeichern) where T : class
        {
            IProject project = Workspace.ActiveProject;
            string projektVerzeichnis = project == null ? verzeichnis : Path.Combine(verzeichnis, Path.GetFileNameWithoutExtension(project.FullName));
            string dateiName = Path.Combine(projektVerzeichnis, datei);
            var serializer = new DataContractSerializer(typeof(T));
            if (File.Exists(dateiName))
            {
                using (FileStream stream = File.OpenRead(dateiName))
                {
                    return (T)serializer.ReadObject(stream);
                }
            }
            if (vorgabeSpeichern && vorgabe != null)
            {
                Directory.CreateDirectory(projektVerzeichnis);
                using (FileStream stream = File.Create(dateiName))
                {
                    serializer.WriteObject(stream, vorgabe);
                }
            }
            return vorgabe;
        }
    }
}
