/*
 * Provides a typed list of thermostatic valves whose three constructors only forward to the base
 * list.
 */
using System.Collections.Generic;

namespace Talrovel.SimulationBase.Symbols
{
    public class ThermValveList : List<ThermValve>
    {
        public ThermValveList()
            : base()
        { 
        }

        public ThermValveList(int capacity)
            : base(capacity)
        {
        }

        public ThermValveList(IEnumerable<ThermValve> collection)
            : base(collection)
        { 
        }
    }
}
