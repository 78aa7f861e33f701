using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;

namespace ZalroZo.CadApi.VectorDrawProvider
{
    /// <summary>
    /// Der Viewer des internen CAD (VectorDraw) einer Zeichnung: er zeigt ihr Dokument und führt Aktionen darauf aus.
    /// Ein Fenster hat er hier nicht.
    /// </summary>
    public class VectorDrawViewer
    {
        private readonly VectorDrawDocument _activePaperSpaceDocument;

        public VectorDrawViewer(VectorDrawDocument activePaperSpaceDocument)
        {
            _activePaperSpaceDocument = activePaperSpaceDocument;
        }

        /// <summary>
        /// Ein Viewer über einem neuen, leeren Dokument.
        /// </summary>
        public VectorDrawViewer()
            : this(new VectorDrawDocument(new vdDocument()))
        {
        }

        /// <summary>
        /// Der Einfügepunkt, den die letzte <see cref="DefineInsertPoint"/>-Aktion festgelegt hat.
        /// </summary>
        public gPoint InsertPoint { get; internal set; }

        public VectorDrawDocument GetActivePaperSpaceDocument()
        {
            return _activePaperSpaceDocument;
        }

        /// <summary>
        /// Führt die Aktion auf diesem Viewer aus.
        /// </summary>
        public void StartActionOnThis(VectorDrawAction action)
        {
            action.Execute(this);
        }
    }
}
