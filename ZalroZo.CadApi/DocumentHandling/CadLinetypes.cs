using System.Collections.Generic;
using System.Linq;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Die Linientypen einer Zeichnung. Die Linientypen des Studios (<see cref="CadLineType"/>) sind einfache Muster: sie
    /// zeichnen keine eigenen Grafikobjekte (z.B. Symbole entlang einer Linie).
    /// </summary>
    public class CadLinetypes
    {
        /// <summary>
        /// Die Grafikobjekte, die der Linientyp des Objekts zusätzlich zeichnet.
        /// </summary>
        public IEnumerable<CadGraphicObject> GetLineObjects(object entity)
        {
            return Enumerable.Empty<CadGraphicObject>();
        }
    }
}
