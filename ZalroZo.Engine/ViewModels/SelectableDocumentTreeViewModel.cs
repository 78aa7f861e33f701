using System.Collections.ObjectModel;
using ZalroZo.Engine.DocumentModel;

namespace ZalroZo.Engine.ViewModels
{
    /// <summary>
    /// ViewModel des Dokumentbaums, aus dem Dokumente gewählt werden.
    /// </summary>
    public class SelectableDocumentTreeViewModel : DialogViewModel
    {
        public SelectableDocumentTreeViewModel(Project project)
        {
            Project = project;
            Documents = new ObservableCollection<DocumentBase>();
        }

        public Project Project { get; private set; }

        public ObservableCollection<DocumentBase> Documents { get; private set; }

        /// <summary>
        /// Liest die Dokumente des Projekts neu ein.
        /// </summary>
        public void Refresh()
        {
            Documents.Clear();
            foreach (DocumentBase document in Project.Documents)
            {
                Documents.Add(document);
            }
        }
    }
}
