using System.Collections.Generic;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.Authoring
{
    /// <summary>
    /// Die Transaktionen, in denen Objekte beim Konstruieren gezeichnet werden.
    /// </summary>
    public static class CadTransactionHelper
    {
        /// <summary>
        /// Die Art der Transaktion: die laufende (Änderungen bleiben) oder eine vorübergehende (nur zur Anzeige).
        /// </summary>
        public enum BlockTransactionType
        {
            Current,
            Transient,
        }
    }

    /// <summary>
    /// Zeichnet Objekte, während der Benutzer konstruiert (z.B. die Linie, die er gerade zieht). Ohne Zeichenfläche werden
    /// die vorübergehend gezeichneten Objekte nur gesammelt.
    /// </summary>
    public static class DrawableAction
    {
        private static readonly List<CadGraphicObject> _transientEntities = new List<CadGraphicObject>();

        /// <summary>
        /// Die Objekte, die vorübergehend gezeichnet sind.
        /// </summary>
        public static IEnumerable<CadGraphicObject> TransientEntities
        {
            get { return _transientEntities; }
        }

        /// <summary>
        /// Zeichnet das Objekt vorübergehend in der Transaktion.
        /// </summary>
        public static void DrawTransientEntity(CadGraphicObject graphicObject, CadTransactionHelper.BlockTransactionType transactionType)
        {
            _transientEntities.Add(graphicObject);
        }
    }
}
