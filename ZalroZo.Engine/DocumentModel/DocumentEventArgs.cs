using System;

namespace ZalroZo.Engine.DocumentModel
{
    /// <summary>
    /// Die Daten eines Ereignisses an einem Dokument.
    /// </summary>
    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(IDocument document)
        {
            Document = document;
        }

        public IDocument Document { get; private set; }
    }
}
