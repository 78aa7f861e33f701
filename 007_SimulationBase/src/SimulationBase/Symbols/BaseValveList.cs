using System.Collections.Generic;

namespace Talrovel.SimulationBase.Symbols
{
    /// <summary>
    /// Liste von Stellventilen.
    /// </summary>
    public class BaseValveList : List<BaseValve>
    {
        /// <summary>
        /// Initialisiert die Liste.
        /// </summary>
        public BaseValveList()
            : base()
        {
        }
        /// <summary>
        /// Initialisiert die Liste.
        /// </summary>
        /// <param name="capacity">Größe, die an den Listenkonstruktor weitergegeben wird.</param>
        public BaseValveList(int capacity)
            : base(capacity)
        {
        }
        /// <summary>
        /// Initialisiert die Liste.
        /// </summary>
        /// <param name="collection">Werte, die an den Listenkonstruktor weitergegeben werden.</param>
        public BaseValveList(IEnumerable<BaseValve> collection)
            : base(collection)
        {
        }
    }
}
