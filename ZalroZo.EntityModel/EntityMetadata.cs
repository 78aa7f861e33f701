using System.Collections.Generic;
using ZalroZo.CadApi;

namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Die Fachdaten eines Grafikobjekts: das Objekt der Zeichnung, das es darstellt, und die Anschlüsse des Grafikobjekts.
    /// Ein Symbol gibt sie dem Grafikobjekt, das es zeichnet.
    /// </summary>
    public class EntityMetadata : IEntityMetadataProvider
    {
        public EntityMetadata(CadEntity entity)
        {
            Entity = entity;
        }

        /// <summary>
        /// Das Objekt, das das Grafikobjekt darstellt.
        /// </summary>
        public CadEntity Entity { get; private set; }

        object IEntityMetadataProvider.Entity
        {
            get { return Entity; }
        }

        /// <summary>
        /// Die Anschlüsse des Grafikobjekts, <c>null</c>, solange keine gesetzt sind.
        /// </summary>
        public IEnumerable<ICadEntityConnection> Connections { get; set; }
    }
}
