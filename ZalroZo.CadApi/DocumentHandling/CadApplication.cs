using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Die CAD-Anwendung, in der die Zeichnungen offen sind.
    /// </summary>
    public partial class CadApplication
    {
        private readonly List<CadDocument> _documents = new List<CadDocument>();

        public event EventHandler DrawingActivated;

        public event EventHandler DrawingClosed;

        public virtual CadDocument ActiveDocument { get; set; }

        public IEnumerable<CadDocument> Documents
        {
            get { return _documents; }
        }

        /// <summary>
        /// Die Zeichnungen, die in einem Fenster sichtbar sind.
        /// </summary>
        public virtual IEnumerable<CadDocument> VisibleDocuments
        {
            get { return _documents.Where(document => document.IsActive); }
        }

        public void AddDocument(CadDocument document)
        {
            document.CadApplication = this;
            _documents.Add(document);
        }

        public bool IsDocumentOpen(Guid guid)
        {
            return _documents.Any(document => document.Guid == guid);
        }

        /// <summary>
        /// Zoomt auf die Objekte mit den Handles.
        /// </summary>
        public virtual void ZoomIn(IEnumerable<CadHandle> handles, int margin)
        {
        }

        /// <summary>
        /// Meldet, dass eine andere Zeichnung die aktive ist (<see cref="ActiveDocument"/>).
        /// </summary>
        protected virtual void OnDrawingActivated()
        {
            DrawingActivated?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnDrawingClosed()
        {
            DrawingClosed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Der Text eines Befehls (Aufforderungen, Meldungen) unter seinem Schlüssel in der Sprache der Benutzeroberfläche.
        /// Das Studio hat keine Übersetzungstabelle der CAD-Befehle: der Text ist der Schlüssel.
        /// </summary>
        public static string GetLocalizedCommandName(string key)
        {
            return key;
        }
    }
}
