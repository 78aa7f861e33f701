using System;

namespace ZalroZo.Engine.DocumentModel
{
    /// <summary>
    /// Die Daten eines Ereignisses an einem Dokument.
    /// </summary>
    public class DocumentEventArgs : EventArgs
    {
        /// <summary>
        /// Der Grund eines Ereignisses, das das Projektfenster auslöst.
        /// </summary>
        public const string Projektfenster = "Projektfenster";

        public DocumentEventArgs(IDocument document)
        {
            Document = document;
        }

        public DocumentEventArgs(IDocument document, string reason)
            : this(document)
        {
            Reason = reason;
        }

        public IDocument Document { get; private set; }

        /// <summary>
        /// Wer das Ereignis ausgelöst hat (z.B. <see cref="Projektfenster"/>).
        /// </summary>
        public string Reason { get; private set; }
    }
}
