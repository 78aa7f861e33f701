using System.Collections.ObjectModel;
using System.Linq;
using ZalroZo.Engine.DocumentModel;
using ZalroZo.Services;
using ZalroZo.UI.WPF.Services.Docking;

namespace ZalroZo.UI.WPF.Views.Container
{
    /// <summary>
    /// Die im Studio geöffneten Dokumente und das aktive unter ihnen.
    /// </summary>
    public class DocumentsContainer : ObservableCollection<DocumentBase>
    {
        private static readonly DocumentsContainer _instance = new DocumentsContainer();

        private DocumentsContainer()
        {
        }

        public static DocumentsContainer Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Das aktive Dokument (<c>null</c>, wenn keines geöffnet ist).
        /// </summary>
        public DocumentBase ActiveDocument { get; set; }

        /// <summary>
        /// Öffnet das Dokument im Studio (das Hauptfenster zeigt es in seiner Dokument-View) und aktiviert es; ein
        /// geschlossenes Dokument verlässt die Sammlung.
        /// </summary>
        /// <param name="reason">Wer das Dokument öffnet (z.B. <see cref="DocumentEventArgs.Projektfenster"/>).</param>
        public void Open(DocumentBase document, string reason = null)
        {
            if (!Contains(document))
            {
                document.Activated += Document_Activated;
                document.Closed += Document_Closed;
                Add(document);
            }
            document.OnActivate(this, new DocumentEventArgs(document, reason));
        }

        /// <summary>
        /// Das aktivierte Dokument wird das aktive des Studios; die Projektdienste melden es.
        /// </summary>
        private void Document_Activated(object sender, DocumentEventArgs e)
        {
            if (ActiveDocument == e.Document)
            {
                return;
            }
            ActiveDocument = (DocumentBase)e.Document;
            ReportActiveDocument(e);
        }

        /// <summary>
        /// Die Projektdienste melden das aktive Dokument.
        /// </summary>
        private static void ReportActiveDocument(DocumentEventArgs e)
        {
            ApplicationCore.Current.ApplicationController.FirstOrDefault<IProjectServices>()?.OnActiveDocumentChanged(e);
        }

        /// <summary>
        /// Das geschlossene Dokument verlässt die Sammlung; war es das aktive, wird das zuletzt geöffnete aktiv.
        /// </summary>
        private void Document_Closed(object sender, DocumentEventArgs e)
        {
            var document = (DocumentBase)e.Document;
            document.Activated -= Document_Activated;
            document.Closed -= Document_Closed;
            Remove(document);
            if (ActiveDocument != document)
            {
                return;
            }
            ActiveDocument = null;
            if (Count > 0)
            {
                Open(this[Count - 1]);
            }
            else
            {
                ReportActiveDocument(new DocumentEventArgs(null));
            }
        }

        /// <summary>
        /// Schließt alle geöffneten Dokumente.
        /// </summary>
        public void ClosingAll()
        {
            foreach (DocumentBase document in this.ToList())
            {
                document.OnClose(this, new DocumentEventArgs(document));
                Remove(document);
            }
            ActiveDocument = null;
        }

        /// <summary>
        /// Stellt die Anordnung der Fenster im DockingManager wieder her.
        /// </summary>
        public void ConfigureLayout(string layout)
        {
            IDockingManager dockingManager = ApplicationCore.Current.ApplicationController.FirstOrDefault<IDockingManager>();
            if (dockingManager != null)
            {
                dockingManager.LoadLayout(layout);
            }
        }
    }
}
