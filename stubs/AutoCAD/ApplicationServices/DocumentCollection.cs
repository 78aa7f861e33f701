// Stand-in for Autodesk.AutoCAD.ApplicationServices.DocumentCollection (AutoCAD .NET API, not served by any registry):
// the drawings open in AutoCAD and the active one, whose database is the working database. The stand-in cannot read
// DWG files: a drawing opened from a file is a new drawing under the file's name; opening a missing file fails, as in
// AutoCAD. A drawing closed leaves the collection; if it was the active one, the last opened of the others is active.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.ApplicationServices
{
    /// <summary>
    /// The drawings open in AutoCAD.
    /// </summary>
    public class DocumentCollection : IEnumerable
    {
        private readonly List<Document> _documents = new List<Document>();
        private Document _mdiActiveDocument;

        internal DocumentCollection()
        {
        }

        /// <summary>
        /// The active drawing; its database is the one AutoCAD works on.
        /// </summary>
        public Document MdiActiveDocument
        {
            get { return _mdiActiveDocument; }
            set
            {
                _mdiActiveDocument = value;
                HostApplicationServices.WorkingDatabase = value == null ? null : value.Database;
            }
        }

        /// <summary>
        /// Opens a new drawing from the template and makes it active.
        /// </summary>
        public Document Add(string templateFileName)
        {
            var document = new Document { Name = "Drawing" + (_documents.Count + 1) + ".dwg" };
            _documents.Add(document);
            MdiActiveDocument = document;
            return document;
        }

        /// <summary>
        /// Opens the drawing file and makes it active; fails if there is no such file.
        /// </summary>
        public Document Open(string fileName, bool forReadOnly)
        {
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("eFileNotFound", fileName);
            }
            Document document = Add(null);
            document.Name = fileName;
            return document;
        }

        /// <summary>
        /// The open drawings.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return _documents.GetEnumerator();
        }

        /// <summary>
        /// Takes the closed drawing out; if it was the active one, the last opened of the others becomes active.
        /// </summary>
        internal void Remove(Document document)
        {
            _documents.Remove(document);
            if (MdiActiveDocument == document)
            {
                MdiActiveDocument = _documents.Count == 0 ? null : _documents[_documents.Count - 1];
            }
        }
    }
}
