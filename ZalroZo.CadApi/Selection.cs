using System.Collections.Generic;
using System.Linq;

namespace ZalroZo.CadApi
{
    /// <summary>
    /// Eine Auswahl von Objekten einer Zeichnung über ihre Handles.
    /// </summary>
    public class Selection
    {
        public Selection()
        {
            Objects = Enumerable.Empty<CadHandle>();
        }

        public IEnumerable<CadHandle> Objects { get; set; }
    }

    /// <summary>
    /// Der Parameter der Befehle, die Objekte über ihre Handles auswählen oder auf sie zoomen.
    /// </summary>
    public class SelectObjectsByHandleParam
    {
        public SelectObjectsByHandleParam()
        {
            Selection = new Selection();
        }

        public SelectObjectsByHandleParam(Selection selection)
        {
            Selection = selection;
        }

        public Selection Selection { get; set; }
    }
}
