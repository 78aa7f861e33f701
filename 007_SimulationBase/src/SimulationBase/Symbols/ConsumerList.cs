using System.Collections.Generic;

namespace Talrovel.SimulationBase.Symbols
{
    /// <summary>
    /// Liste der Verbraucher.
    /// </summary>
    public class ConsumerList : List<Consumer>
    {
        /// <summary>
        /// Initialisiert die Liste.
        /// </summary>
        public ConsumerList() : base()
        {
        }
        /// <summary>
        /// Initialisiert die Liste.
        /// </summary>
        /// <param name="capacity">Größe, die an den Listenkonstruktor weitergegeben wird.</param>
        public ConsumerList(int capacity)
            : base(capacity)
        {
        }
        /// <summary>
        /// Initialisiert die Liste.
        /// </summary>
        /// <param name="collection">Werte, die an den Listenkonstruktor weitergegeben werden.</param>
        public ConsumerList(IEnumerable<Consumer> collection)
            : base(collection)
        {
        }
    }
}
