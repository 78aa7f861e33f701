namespace ZalroZo.Engine.DocumentModel
{
    /// <summary>
    /// Die Projektdatei eines Studio-Projekts.
    /// </summary>
    public class ProjectDocument : DocumentBase
    {
        public ProjectDocument(string documentFile, string projectContainer)
            : base(System.IO.Path.GetFileNameWithoutExtension(documentFile), documentFile)
        {
            ProjectContainer = projectContainer;
        }

        /// <summary>
        /// Der Ordner des Projekts, in den neue Dokumente kommen.
        /// </summary>
        public string ProjectContainer { get; set; }
    }
}
