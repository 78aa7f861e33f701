using System.Collections.Generic;
using System.Linq;

namespace ZalroZo.Engine.CommandModel.Args
{
    /// <summary>
    /// Die Angaben eines Zeichnungsbefehls: die Zeichnung und die Objekte, für die er gilt.
    /// </summary>
    public class CadCommandArgs
    {
        public CadCommandArgs(object drawingContext, IEnumerable<object> entities)
        {
            DrawingContext = drawingContext;
            Entities = entities.ToList();
        }

        public object DrawingContext { get; private set; }

        public IList<object> Entities { get; private set; }
    }
}
