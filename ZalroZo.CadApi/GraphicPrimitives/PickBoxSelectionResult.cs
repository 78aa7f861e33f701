using System.Collections.Generic;
using System.Linq;
using ZalroZo.CadApi.Commands;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Das Ergebnis einer Auswahl mit der Pickbox.
    /// </summary>
    public class PickBoxSelectionResult
    {
        #region Members the labelling plug-in calls

        /// <summary>
        /// Die Auswahl in der Zeichnung des Befehls: die Grafikobjekte, die in ihr ausgewählt sind. Ohne Zeichnung oder
        /// wenn der Befehl abgebrochen ist, ist die Auswahl abgebrochen.
        /// </summary>
        public PickBoxSelectionResult(CadCommandContext context, bool cancel)
        {
            var document = context.CurrentDocument;
            IsAbort = cancel || document == null;
            QueryResult = IsAbort
                ? new List<CadGraphicObject>()
                : document.SelectedHandles.Select(handle => document.ModelSpace.GetGraphicObject(handle)).Where(graphicObject => graphicObject != null).ToList();
        }

        /// <summary>
        /// Gibt an, ob der Benutzer die Auswahl abgebrochen hat.
        /// </summary>
        public bool IsAbort { get; private set; }

        /// <summary>
        /// Die ausgewählten Grafikobjekte.
        /// </summary>
        public IEnumerable<CadGraphicObject> QueryResult { get; private set; }

        #endregion
    }
}
