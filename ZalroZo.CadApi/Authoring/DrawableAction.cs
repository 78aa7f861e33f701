using System.Collections.Generic;
using ZalroZo.CadApi.Commands;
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
    /// Zeichnet Objekte, während der Benutzer konstruiert (z.B. die Linie, die er gerade zieht). In der laufenden Transaktion
    /// gezeichnete kommen in die aktive Zeichnung; ohne Zeichenfläche werden die vorübergehend gezeichneten Objekte nur
    /// gesammelt.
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
        /// Zeichnet das Objekt in der Transaktion: in der laufenden bleibt es in der aktiven Zeichnung, sonst vorübergehend.
        /// </summary>
        public static void DrawTransientEntity(CadGraphicObject graphicObject, CadTransactionHelper.BlockTransactionType transactionType)
        {
            if (transactionType == CadTransactionHelper.BlockTransactionType.Current)
            {
                new CadCommandContext().CurrentDocument.ModelSpace.AddGraphicObject(graphicObject);
                return;
            }
            _transientEntities.Add(graphicObject);
        }
    }
}
