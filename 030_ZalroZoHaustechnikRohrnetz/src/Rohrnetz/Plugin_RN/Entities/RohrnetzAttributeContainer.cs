using System.Collections.Generic;

namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
    /// <summary>
    /// Der Attributcontainer eines Objekts des Rohrnetzes: seine Anschlüsse (jeder mit seinem Element und dessen
    /// Attributen).
    /// </summary>
    public class RohrnetzAttributeContainer
    {
        private readonly RohrnetzBaseEntity _entity;

        public RohrnetzAttributeContainer(RohrnetzBaseEntity entity)
        {
            _entity = entity;
        }

        public IEnumerable<CadEntityConnection> Connections
        {
            get { return _entity.GetAllConnections(); }
        }
    }
}
