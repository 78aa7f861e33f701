using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Talrovel.Util.Patterns.MVVM;

namespace ZalroZo.Engine.DocumentModel
{
    /// <summary>
    /// Ein Projekt: die Projektdatei und die geöffneten Dokumente des Projekts.
    /// </summary>
    public class Project : IProject
    {
        /// <summary>
        /// Die Dokumente; der Projektexplorer zeigt sie, auch die später hinzugefügten.
        /// </summary>
        private readonly ObservableCollection<DocumentBase> _documents = new ObservableCollection<DocumentBase>();

        public Project(string fullName)
        {
            FullName = fullName;
            CloseCommand = new DelegateCommand<object>(parameter => CloseDocuments(), parameter => _documents.All(document => document.CanClose));
            Workspace.OnProjectCreated(this);
        }

        public event CancelEventHandler Closing;

        public event CancelEventHandler DocumentClosing;

        public string FullName { get; private set; }

        /// <summary>
        /// Das Verzeichnis des Projekts.
        /// </summary>
        public string Directory
        {
            get { return Path.GetDirectoryName(FullName); }
        }

        public IEnumerable<DocumentBase> Documents
        {
            get { return _documents; }
        }

        public ICommand CloseCommand { get; private set; }

        public void AddDocument(DocumentBase document)
        {
            _documents.Add(document);
        }

        /// <summary>
        /// Das erste Dokument des Projekts (auch in Ordnern), das beide Bedingungen erfüllt.
        /// </summary>
        /// <param name="documentMatch">Wählt die Dokumente aus, die in Frage kommen.</param>
        /// <param name="match">Prüft ein Dokument, das in Frage kommt.</param>
        public IDocument FindDocument(Predicate<DocumentBase> documentMatch, Predicate<IDocument> match)
        {
            var pending = new Stack<DocumentBase>(_documents.AsEnumerable().Reverse());
            while (pending.Count > 0)
            {
                DocumentBase document = pending.Pop();
                if (documentMatch(document) && match(document))
                {
                    return document;
                }
                foreach (DocumentBase child in document.ChildDocuments.Reverse())
                {
                    pending.Push(child);
                }
            }
            return null;
        }

        /// <summary>
        /// Schließt ein Dokument, wenn <see cref="DocumentClosing"/> es nicht verhindert.
        /// </summary>
        /// <returns><c>true</c>, wenn das Dokument geschlossen wurde.</returns>
        public bool CloseDocument(DocumentBase document)
        {
            var e = new CancelEventArgs();
            DocumentClosing?.Invoke(document, e);
            if (e.Cancel)
            {
                return false;
            }
            _documents.Remove(document);
            document.OnClose(this, new DocumentEventArgs(document));
            return true;
        }

        /// <summary>
        /// Meldet das Schließen des Projekts an (<see cref="Closing"/>).
        /// </summary>
        /// <returns><c>false</c>, wenn das Schließen abgebrochen wurde.</returns>
        public bool Close()
        {
            var e = new CancelEventArgs();
            Closing?.Invoke(this, e);
            return !e.Cancel;
        }

        private void CloseDocuments()
        {
            foreach (DocumentBase document in _documents.ToList())
            {
                CloseDocument(document);
            }
        }

        public override string ToString()
        {
            return Path.GetFileNameWithoutExtension(FullName);
        }

        #region Members the labelling plug-in calls

        /// <summary>
        /// Die Plugins, die das Projekt verwendet, unter ihrem Namen.
        /// </summary>
        public IDictionary<string, object> Plugins { get; } = new Dictionary<string, object>();

        #endregion
    }
}
