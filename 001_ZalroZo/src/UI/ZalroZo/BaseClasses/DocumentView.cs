using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using ZalroZo.Engine.DocumentModel;

namespace ZalroZo.UI.WPF.Views
{
    /// <summary>
    /// Zunächst einmal ist diese View als wie die andere auch, nur speziell für die Anzeige von Dokumenten
    /// im DockingManager
    /// </summary>
    public class DocumentView : BaseView, IDocumentEditor
    {
        #region member variables ================================================================

        /// <summary>
        /// Das Dokument im Fenster. Wenn etwas im Fenster z.B. im Editorcontrol geändert wird muss hier die Änderung
        /// ebenfalls persistiert werden. Es ist egal welche F.x. verwendet wird.
        /// </summary>
        private IDocument _document;
        /// <summary>
        /// Only the setter of StatusBar assigns this field.
        /// </summary>
        private StatusBar _statusBar;

        #endregion

        #region constructors/destructors =========================================================

        /// <summary>
        /// Konstruktor
        /// </summary>
        public DocumentView()
        {
        }

        #endregion

        #region public properties ================================================================

        /// <summary>
        /// Property für den Zugriff auf das Document
        /// </summary>
        public IDocument Document
        {
            get
            {
                return _document;
            }
            private set
            {
                // The private setter means only EditDocument and doc_Closed change the document.
                _document = value;
            }
        }

        /// <summary>
        /// Über diese Eigenschaft kann man ein StatusBar an das Fenster hängen, das im Fenster angezeigt
        /// wird. Um der Statusbar im Shell anzuzeigen muss man eine DependencyEigenschaft im Shell anlegen und die
        /// an die Shell bindne. Später mehr!
        /// </summary>
        [CategoryAttribute("Studio")]
        public StatusBar StatusBar
        {
            get
            {
                return _statusBar;
            }
            set
            {
                _statusBar = value;
                // This sets the attached Grid.Row to 1. It only has an effect when the status bar
                // sits in a Grid with at least two rows. Assigning null makes Grid.SetRow throw.
                Grid.SetRow(value, 1);
            }
        }

        #endregion

        #region public Methods ===================================================================

        /// <summary>
        /// Diese Methode wird aufgerufen wenn ein neues Dokument geöffnet wird im DocumentView. Wenn
        /// ein Dokument geschlossen wird so ist der Parameter null
        /// </summary>
        /// <param name="doc"></param>
        public virtual void EditDocument(DocumentBase doc)
        {
            // Opening the document already shown returns early. That avoids subscribing its events
            // a second time and avoids closing and reopening it. Equals decides this, not
            // reference identity.
            if (Document != null)
            {
                if (Document.Equals(doc))
                    return;
            }

            // A view holds one document at a time. The old one is unsubscribed first and then told
            // it was closed, so its own close handling cannot re-enter this view.
            if (Document != null)
            {
                // DocView kann nur an 1 Doc gleichzeitig adhängen
                UnRegisterDocumentEventHandlers((DocumentBase)Document);
                ((DocumentBase)Document).OnClose(this, new DocumentEventArgs(this.Document));
            }

            // setze Dokument im View
            Document = doc;

            // Passing null leaves the view empty, and Header and ViewName keep the old document's
            // values.
            if (doc != null)
            {
                // hänge Eventhandler im Dokument
                RegisterDocumentEventHandlers((DocumentBase)Document);
            }
        }

        /// <summary>
        /// Das hier an das Dokument angehängte Event stellt sicher, dass das Dokument über die Änderung informiert
        /// wird
        /// </summary>
        /// <param name="doc"></param>
        private void RegisterDocumentEventHandlers(DocumentBase doc)
        {
            doc.Activated += doc_Activated;
            doc.Closed += doc_Closed;
            doc.ModifiedChanged += doc_ModifiedChanged;
            // CreateViewName and CreateHeader read the Document property, so Document must already
            // be assigned when this runs.
            CreateViewName();
            CreateHeader();
        }

        /// <summary>
        /// Die eventhandlger werden wieder abgehängt.
        /// </summary>
        /// <param name="doc"></param>
        private void UnRegisterDocumentEventHandlers(DocumentBase doc)
        {
            doc.Activated -= doc_Activated;
            doc.Closed -= doc_Closed;
            doc.ModifiedChanged -= doc_ModifiedChanged;
        }

        /// <summary>
        /// Diese Methode wird nach der Referenzierung der Componenten und danach sind alle vom XAML erzeuegt
        /// sichtbar. Zur Design Zeit taucht hier immer die Fehlermeldung
        /// "Die Basis für das Ressourcenverfeinern ..."
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }

        /// <summary>
        /// Öffnet die View im DockingManager
        /// </summary>
        public void Open()
        {
            IsViewVisible = true;
        }

        /// <summary>
        /// Zeigt die View an
        /// </summary>
        public override void Show()
        {
            base.Show();
        }

        #endregion

        #region private Methods =================================================================

        /// <summary>
        /// Diese Methode ist optional und setzt den Winodwheader im DockingManager als Text
        /// </summary>
        protected virtual void CreateHeader()
        {
            DocumentBase doc = (DocumentBase)Document;
            // A modified document titled "Report" shows the header "Report*", and the star goes
            // away once IsModified is false.
            Header = doc.IsModified ? doc.Title + "*" : doc.Title;
        }

        /// <summary>
        /// Private Methode zum generieren des eindeutigen Namens
        /// </summary>
        protected void CreateViewName()
        {
            DocumentBase doc = (DocumentBase)Document;
            // The file path is preferred. The title is used only while DocumentFile is null, for
            // example for a document that has never been saved.
            ViewName = doc.DocumentFile ?? doc.Title;
        }

        /// <summary>
        /// Dieses Fenster ist sichtbar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void doc_Activated(object sender, DocumentEventArgs e)
        {
            // When the document is activated, the view is shown, and Show creates the container if
            // needed.
            Show();
        }

        /// <summary>
        /// Dokument wird geschlossen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void doc_Closed(object sender, DocumentEventArgs e)
        {
            // das Dokument ist schon geschlossen: nur die View schliessen
            UnRegisterDocumentEventHandlers((DocumentBase)Document);
            // Document is cleared before Close. If OnViewClosed is reached during Close, it then
            // skips calling OnClose on a document that has already closed.
            Document = null;
            Close();
        }

        /// <summary>
        /// Dokument wird vom aufrufer gelöscht
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void doc_Deleted(object sender, DocumentEventArgs e)
        {
        }

        /// <summary>
        /// Dokument ist geändert
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void doc_ModifiedChanged(object sender, EventArgs e)
        {
            // The header is rebuilt so the trailing star follows the modified flag.
            CreateHeader();
        }

        /// <summary>
        /// Dokument wird gespeichert
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void doc_Saving(object sender, DocumentEventArgs e)
        {
            DocumentSaving();
        }


        #endregion

        #region protected/internal Methods =======================================================

        /// <summary>
        /// Diese Eventhandler wird ausgeführt, wenn das View im DockingManager geschlossen wird
        /// </summary>
        /// <param name="Cancel"></param>
        protected override void OnViewClosing(ref bool Cancel)
        {
            // View kosnnte bereits entfernt sein.
            if (Document == null)
            {
                return;
            }
        }

        /// <summary>
        /// Diese Eventhandler wird ausgeführt, wenn das View im DockingManager geschlossen wurde
        /// Achtung die View wurde im DockingManager zu diesem Zeitpunkt vom Container getrennt!
        /// Sprich das Shell ruft Container.Close im DockingManager auf. Danach greift das Container Event
        /// </summary>
        protected override void OnViewClosed()
        {
            // wenn nicht abhängen, halten dokument und diese view am leben
            if (Document != null)
            {
                // Handlers are removed before OnClose. If OnClose raises Closed, that event no
                // longer reaches doc_Closed and does not close the view a second time.
                UnRegisterDocumentEventHandlers((DocumentBase)Document);

                ((DocumentBase)Document).OnClose(this, new DocumentEventArgs(this.Document));

                if ((Document as DocumentBase) != null)
                {
                    ((DocumentBase)Document).EditForm.Dispose();
                }
            }
        }

        /// <summary>
        /// Diese Eventhandler wird ausgeführt, wenn das View im DockingManager im Vordergrund ist
        /// </summary>
        protected internal override void OnViewActivated()
        {
            // View könnte bereits entfernt sein.
            if (Document != null)
            {
                // The document is told first. The view then becomes visible even when no document
                // is attached.
                Document.OnActivate(this, new DocumentEventArgs(this.Document));
            }

            // Aktiviere das Fenster z.b. für Mainmenu
            IsViewVisible = true;
        }

        /// <summary>
        /// Diese Eventhandler wird ausgeführt, wenn das View im DockingManager in den Hintergrund statt findet
        /// </summary>
        protected internal override void OnViewDeactivated()
        {
            // View könnte bereits entfernt sein.
            if (Document != null)
            {
                // Through the IsViewVisible setter, this also sets the container's IsVisible to
                // false when a container exists.
                Document.OnDeactivate(this, new DocumentEventArgs(this.Document));
            }

            // Deaktiviere das Fenster z.b. für Mainmenu
            IsViewVisible = false;
        }

        /// <summary>
        /// Das Fenster speichert etwas
        /// </summary>
        protected virtual void DocumentSaving()
        {
        }

        #endregion
    }
}
