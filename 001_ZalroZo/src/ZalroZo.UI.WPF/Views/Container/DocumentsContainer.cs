using System.Collections.ObjectModel;
using System.Linq;
using ZalroZo.Engine.DocumentModel;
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
