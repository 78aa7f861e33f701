// Stand-in for Autodesk.AutoCAD.ApplicationServices.Document (AutoCAD .NET API, not served by any registry): a drawing
// open in AutoCAD, with its database and its COM object. There is no AutoCAD here: the strings sent to its command line
// (also through its COM object) are recorded in their order, not carried out.
using System.Collections.Generic;
using AutoCAD;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
    /// <summary>
    /// A drawing open in AutoCAD.
    /// </summary>
    public class Document
    {
        private readonly List<string> _sentStrings = new List<string>();

        private AcadDocument _acadDocument;

        public Document()
        {
            Editor = new Editor(this);
            Database = new Database(true, false);
        }

        /// <summary>
        /// The file name of the drawing.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The database of the drawing.
        /// </summary>
        public Database Database { get; private set; }

        /// <summary>
        /// The drawing's COM object (an <see cref="AutoCAD.AcadDocument"/>).
        /// </summary>
        public object AcadDocument
        {
            get { return _acadDocument ?? (_acadDocument = new AcadDocumentClass(this)); }
        }

        /// <summary>
        /// The editor of the drawing (its command line and input).
        /// </summary>
        public Editor Editor { get; private set; }

        /// <summary>
        /// The strings sent to the command line, in their order.
        /// </summary>
        public IEnumerable<string> SentStrings
        {
            get
            {
                lock (_sentStrings)
                {
                    return _sentStrings.ToArray();
                }
            }
        }

        /// <summary>
        /// Sends the string to the command line, to be executed when AutoCAD is idle.
        /// </summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            lock (_sentStrings)
            {
                _sentStrings.Add(command);
            }
        }
    }
}
