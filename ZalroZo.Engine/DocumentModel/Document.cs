using System.IO;

namespace ZalroZo.Engine.DocumentModel
{
    /// <summary>
    /// Ein Dokument, das in einer Datei des Projekts liegt.
    /// </summary>
    public class Document : DocumentBase
    {
        public Document(string documentFile)
            : base(Path.GetFileName(documentFile), documentFile)
        {
        }
    }
}
