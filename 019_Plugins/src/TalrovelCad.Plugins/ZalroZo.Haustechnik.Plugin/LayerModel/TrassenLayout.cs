using System.Collections.Generic;

namespace ZalroZo.Haustechnik.LayerModel
{
    /// <summary>
    /// Die Aufteilung einer Trasse: die Layer ihrer Leitungen in ihrer Reihenfolge.
    /// </summary>
    public class TrassenLayout
    {
        public TrassenLayout()
        {
            Layers = new List<LogicalLayer>();
        }

        public List<LogicalLayer> Layers { get; private set; }
    }
}
