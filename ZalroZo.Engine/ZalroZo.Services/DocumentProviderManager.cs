using ZalroZo.Engine.DocumentModel;

namespace ZalroZo.Services
{
    /// <summary>
    /// Kennt das Dokument, das gerade bearbeitet wird; der Anbieter, der es öffnet, setzt es.
    /// </summary>
    public class DocumentProviderManager
    {
        /// <summary>
        /// Das Dokument, das gerade bearbeitet wird, <c>null</c>, wenn keines offen ist.
        /// </summary>
        public DocumentBase CurrentDocument { get; set; }
    }
}
