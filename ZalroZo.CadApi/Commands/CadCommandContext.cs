using System.Collections.Generic;
using System.Diagnostics;
using Teigha.DatabaseServices;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.Services.CadApi;

namespace ZalroZo.CadApi.Commands
{
    /// <summary>
    /// Die Umgebung eines Befehls: die aktive Zeichnung (die der CAD-Anwendung des Arbeitsbereichs des Studios), ihre
    /// Datenbank und ihr Modellbereich, die Auswahl des Befehls und seine Meldungen.
    /// </summary>
    public class CadCommandContext
    {
        private CadDocument _currentDocument;

        /// <summary>
        /// Die Zeichnung, an der der Befehl arbeitet; ohne gesetzte die aktive Zeichnung des Arbeitsbereichs, <c>null</c>,
        /// wenn keine offen ist.
        /// </summary>
        public CadDocument CurrentDocument
        {
            get
            {
                if (_currentDocument != null)
                {
                    return _currentDocument;
                }
                var workspace = CadDocumentWorkspace.Current;
                return workspace == null ? null : workspace.CadApplication.ActiveDocument;
            }
            set { _currentDocument = value; }
        }

        /// <summary>
        /// Die Datenbank des CAD-Kerns der Zeichnung.
        /// </summary>
        public Database CurrentDatabase
        {
            get { return CurrentDocument == null ? null : CurrentDocument.AcadDb; }
        }

        /// <summary>
        /// Der Modellbereich der Zeichnung.
        /// </summary>
        public ModelSpace ActiveLayout
        {
            get { return CurrentDocument == null ? null : CurrentDocument.ModelSpace; }
        }

        /// <summary>
        /// Die Objekte, die der Befehl ausgewählt hat.
        /// </summary>
        public IEnumerable<object> ObjectSelection { get; set; }

        /// <summary>
        /// Schreibt eine Meldung des Befehls (in das Ablaufprotokoll).
        /// </summary>
        public void WriteMessage(string format, params object[] args)
        {
            Trace.WriteLine(string.Format(format, args));
        }
    }
}
