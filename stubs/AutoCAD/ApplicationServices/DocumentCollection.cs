// Stand-in for Autodesk.AutoCAD.ApplicationServices.DocumentCollection (AutoCAD .NET API, not served by any registry):
// the drawings open in AutoCAD and the active one, whose database is the working database. The stand-in cannot read
// DWG files: a drawing opened from a file is a new drawing under the file's name.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.ApplicationServices
{
    /// <summary>
    /// The drawings open in AutoCAD.
    /// </summary>
    public class DocumentCollection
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
            return Open("Drawing" + (_documents.Count + 1) + ".dwg", false);
        }

        /// <summary>
        /// Opens the drawing file and makes it active.
        /// </summary>
        public Document Open(string fileName, bool forReadOnly)
        {
            var document = new Document { Name = fileName };
            _documents.Add(document);
            MdiActiveDocument = document;
            return document;
        }
    }
}
