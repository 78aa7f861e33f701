// Stand-in for Autodesk.AutoCAD.ApplicationServices.Document (AutoCAD .NET API, not served by any registry): a drawing
// open in AutoCAD. There is no AutoCAD here: the strings sent to its command line are recorded in their order.
using System.Collections.Generic;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
    /// <summary>
    /// A drawing open in AutoCAD.
    /// </summary>
    public class Document
    {
        private readonly List<string> _sentStrings = new List<string>();

        public Document()
        {
            Editor = new Editor();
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
