using Teigha.DatabaseServices;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel.Beschriftung;

namespace ZalroZo.CadApi.EntityModel.Beschriftung
{
    /// <summary>
    /// Die geometrische Ausdehnung eines Objekts der Zeichnung.
    /// </summary>
    public class EntityExtents
    {
        private readonly IBeschriftbareEntity _entity;

        public EntityExtents(IBeschriftbareEntity entity)
        {
            _entity = entity;
        }

        /// <summary>
        /// Die Ausdehnung des Objekts (in der Transaktion gelesen).
        /// </summary>
        public BoundingBox GetGeometricExtents(Transaction transaction)
        {
            return _entity.BoundingBox;
        }
    }
}
