namespace ZalroZo.Engine.DocumentModel
{
    /// <summary>
    /// Ein Projekt des Studios mit seiner Projektdatei.
    /// </summary>
    public class StudioProject : Project
    {
        public StudioProject(ProjectDocument projectDocument)
            : base(projectDocument.DocumentFile)
        {
            ProjectDocument = projectDocument;
        }

        public ProjectDocument ProjectDocument { get; private set; }

        /// <summary>
        /// Der Ordner des Projekts mit dem angegebenen (relativen) Pfad.
        /// </summary>
        public DocumentFolder GetFolder(string folderName)
        {
            return new DocumentFolder(this, folderName);
        }
    }
}
