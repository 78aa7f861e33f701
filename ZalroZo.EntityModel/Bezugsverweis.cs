using System.Linq;
using ZalroZo.CadApi.DocumentHandling;

namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Der Verweis eines Objekts auf ein anderes Objekt seiner Zeichnung (z.B. einer Beschriftung auf den Layer oder das
    /// Objekt, zu dem sie gehört), über dessen Id.
    /// </summary>
    public class Bezugsverweis
    {
        public Bezugsverweis(CadDocument cadDocument, string entityId)
        {
            CadDocument = cadDocument;
            EntityId = entityId;
        }

        public CadDocument CadDocument { get; private set; }

        /// <summary>
        /// Die Id des Objekts, auf das verwiesen wird.
        /// </summary>
        public string EntityId { get; set; }

        /// <summary>
        /// Das Objekt, auf das verwiesen wird, <c>null</c>, wenn es keines (mehr) gibt.
        /// </summary>
        public CadEntity Entity
        {
            get { return CadDocument == null ? null : CadDocument.Entities.Find<CadEntity>().FirstOrDefault(entity => entity.ID == EntityId); }
        }

        /// <summary>
        /// Meldet dem Objekt, dass sich das verweisende Objekt geändert hat.
        /// </summary>
        public void Update()
        {
            CadEntity entity = Entity;
            if (entity != null)
            {
                entity.BezugAktualisiert("Update");
            }
        }

        /// <summary>
        /// Löscht das Objekt, auf das verwiesen wird.
        /// </summary>
        public void Erase()
        {
            CadEntity entity = Entity;
            if (entity != null && !entity.IsErased)
            {
                entity.Erase();
            }
        }

        /// <summary>
        /// Löscht das Objekt, auf das verwiesen wird, "intelligent" (<see cref="CadEntity.EraseSmart"/>).
        /// </summary>
        public void EraseSmart(SmartEraseOptions smartEraseOptions)
        {
            CadEntity entity = Entity;
            if (entity != null && !entity.IsErased)
            {
                entity.EraseSmart(smartEraseOptions);
            }
        }
    }
}
