using System;
using System.Collections.Generic;

namespace ZalroZo.Engine.DocumentModel
{
    /// <summary>
    /// Basisklasse der Dokumente des Studios: Titel, Datei, Änderungszustand, untergeordnete Dokumente
    /// und der Editor, in dem das Dokument bearbeitet wird.
    /// </summary>
    public abstract class DocumentBase : IDocument
    {
        private readonly List<DocumentBase> _childDocuments = new List<DocumentBase>();
        private bool _isModified;

        protected DocumentBase(string title, string documentFile)
        {
            Title = title;
            DocumentFile = documentFile;
            CanClose = true;
        }

        public event EventHandler<DocumentEventArgs> Activated;

        public event EventHandler<DocumentEventArgs> Deactivated;

        public event EventHandler<DocumentEventArgs> Closed;

        public string Title { get; set; }

        public ProjectValue ProjectValue { get; set; }

        /// <summary>
        /// Die Datei des Dokuments (<c>null</c>, solange es nicht gespeichert wurde).
        /// </summary>
        public string DocumentFile { get; set; }

        public bool IsModified
        {
            get { return _isModified; }
            set
            {
                _isModified = value;
                ModifiedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Wird ausgelöst, wenn <see cref="IsModified"/> gesetzt wurde.
        /// </summary>
        public event EventHandler ModifiedChanged;

        /// <summary>
        /// <c>false</c>, wenn ein anderes Dokument dieses referenziert.
        /// </summary>
        public bool CanClose { get; set; }

        public IList<DocumentBase> ChildDocuments
        {
            get { return _childDocuments; }
        }

        /// <summary>
        /// Der Editor, in dem das Dokument bearbeitet wird.
        /// </summary>
        public IDocumentEditor EditForm { get; set; }

        public virtual void OnActivate(object sender, DocumentEventArgs e)
        {
            Activated?.Invoke(sender, e);
        }

        public virtual void OnDeactivate(object sender, DocumentEventArgs e)
        {
            Deactivated?.Invoke(sender, e);
        }

        /// <summary>
        /// Wird aufgerufen, wenn der Editor das Dokument schließt.
        /// </summary>
        public virtual void OnClose(object sender, DocumentEventArgs e)
        {
            Closed?.Invoke(sender, e);
        }

        public override string ToString()
        {
            return Title;
        }

        /// <summary>
        /// Die Beschreibung des Plugins, das das Dokument geöffnet hat (z.B. eines CAD-Anbieters).
        /// </summary>
        public object DocProviderDescription { get; set; }
    }
}
