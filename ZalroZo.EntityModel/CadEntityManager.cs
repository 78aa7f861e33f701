using System.Collections.Generic;
using System.Linq;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Die Objekte einer Zeichnung: fügt sie mit ihrem Symbol hinzu und entfernt sie mit ihrem Grafikobjekt.
    /// Je Zeichnung gibt es einen (über den ServiceLocatorEngine mit der Zeichnung als Kontext).
    /// </summary>
    public class CadEntityManager
    {
        private readonly List<CadEntity> _entities = new List<CadEntity>();

        public CadEntityManager(CadDocument cadDocument)
        {
            CadDocument = cadDocument;
        }

        public CadDocument CadDocument { get; private set; }

        public IEnumerable<CadEntity> Entities
        {
            get { return _entities; }
        }

        /// <summary>
        /// Fügt das Objekt der Zeichnung hinzu; hat es ein Symbol, wird es gezeichnet.
        /// </summary>
        public void AddEntity(CadEntity entity)
        {
            entity.CadDocument = CadDocument;
            ICadSymbol symbol = entity.CreateSymbol();
            if (symbol != null)
            {
                symbol.AddToDrawingInteractive(CadDocument);
            }
            _entities.Add(entity);
            if (!entity.OnEntityAdded())
            {
                RemoveEntity(entity);
            }
        }

        /// <summary>
        /// Entfernt das Objekt und sein Grafikobjekt aus der Zeichnung.
        /// </summary>
        public void RemoveEntity(CadEntity entity)
        {
            _entities.Remove(entity);
            CadGraphicObject graphicObject = entity.Handle == null ? null : CadDocument.ModelSpace.GetGraphicObject(entity.Handle);
            if (graphicObject != null)
            {
                CadDocument.ModelSpace.Remove(graphicObject);
            }
        }

        public IEnumerable<T> GetEntities<T>() where T : CadEntity
        {
            return _entities.OfType<T>().ToList();
        }
    }
}
