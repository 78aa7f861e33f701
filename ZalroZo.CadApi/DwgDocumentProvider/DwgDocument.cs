using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.Engine.DocumentModel;

namespace ZalroZo.CadApi.DwgDocumentProvider
{
    /// <summary>
    /// Ein Dokument des Studios, das eine DWG-Zeichnung zeigt.
    /// </summary>
    public class DwgDocument : DocumentBase, IDwgDocument
    {
        public DwgDocument(CadDocument cadDocument)
            : base(cadDocument.Name, cadDocument.Name)
        {
            CadDocument = cadDocument;
            Interactor = new WpfInteractor();
        }

        public CadDocument CadDocument { get; private set; }

        private WpfInteractor Interactor { get; set; }

        /// <summary>
        /// Die Verbindung zur Ansicht der Zeichnung, die ihr den Tastaturfokus gibt.
        /// </summary>
        public WpfInteractor GetWpfInteractor()
        {
            return Interactor;
        }
    }
}
