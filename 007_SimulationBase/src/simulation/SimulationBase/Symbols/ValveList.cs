/*
 * Provides a typed list of valves whose three constructors only forward to the base list
 * constructors.
 */
using System.Collections.Generic;

namespace Talrovel.SimulationBase.Symbols
{
    public class ValveList : List<Valve>
    {
        public ValveList()
            : base()
        { 
        }

        public ValveList(int capacity)
            : base(capacity)
        {
        }

        public ValveList(IEnumerable<Valve> collection)
            : base(collection)
        { 
        }
    }
}
