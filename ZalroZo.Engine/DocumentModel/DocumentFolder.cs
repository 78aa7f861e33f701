using System.IO;

namespace ZalroZo.Engine.DocumentModel
{
    /// <summary>
    /// Ein Ordner eines Projekts.
    /// </summary>
    public class DocumentFolder
    {
        public DocumentFolder(Project project, string name)
        {
            Project = project;
            Name = name;
        }

        public Project Project { get; private set; }

        /// <summary>
        /// Der Pfad des Ordners relativ zum Projektverzeichnis.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Der vollständige Pfad des Ordners, einschließlich des Projektverzeichnisses.
        /// </summary>
        public string InclusivePath
        {
            get { return Path.Combine(Project.Directory, Name); }
        }

        public override bool Equals(object obj)
        {
            var other = obj as DocumentFolder;
            return other != null && other.Project == Project && other.Name == Name;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
