using System.Collections.Generic;
using ZalroZo.Haustechnik.LayerModel;

namespace ZalroZo.Haustechnik.GewerkModel
{
    /// <summary>
    /// Die Grundlage eines Dienstes, der die Layer der Gewerke kennt.
    /// </summary>
    public abstract class GewerkEntityBase
    {
        public abstract IEnumerable<LogicalLayer> Layers { get; }
    }
}
