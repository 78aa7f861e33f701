using System.Collections.Generic;
using System.Linq;
using ZalroZo.Haustechnik.Rohrnetz.Services;

namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
    /// <summary>
    /// Der Attributcontainer eines Objekts des Rohrnetzes: seine Anschlüsse (jeder mit seinem Element und dessen
    /// Attributen); ein Rohr ohne Anschlüsse hat einen an jedem Ende seiner Linie.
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
            get
            {
                var rohr = _entity as RohrsegmentEntity;
                return rohr == null || rohr.GetAllConnections().Any() ? _entity.GetAllConnections()
                    : new[] { ConnectionPointEnum.StartPoint, ConnectionPointEnum.EndPoint }.Select(ende => new CadEntityConnection(rohr.RohrsegmentCad, rohr, ende));
            }
        }
    }
}
