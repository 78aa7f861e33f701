using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.Services.CadApi;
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
        /// Das Dokument wird aktiv: seine Zeichnung wird die aktive der CAD-Anwendung des Studios.
        /// </summary>
        public override void OnActivate(object sender, DocumentEventArgs e)
        {
            CadApplication.ActivateInStudio(this);
            base.OnActivate(sender, e);
        }

        /// <summary>
        /// Das Dokument wird geschlossen und mit ihm seine Zeichnung in der CAD-Anwendung.
        /// </summary>
        public override void OnClose(object sender, DocumentEventArgs e)
        {
            var workspace = CadDocumentWorkspace.Current;
            if (workspace != null)
            {
                workspace.CadApplication.CloseDrawing(this);
            }
            base.OnClose(sender, e);
        }

        /// <summary>
        /// Die Verbindung zur Ansicht der Zeichnung, die ihr den Tastaturfokus gibt.
        /// </summary>
        public WpfInteractor GetWpfInteractor()
        {
            return Interactor;
        }
    }
}
