/*
 * A plain generic list of FlushingSwitchValve objects with only an empty constructor.
 */
using System.Collections.Generic;

namespace Talrovel.SimulationBase
{
    public class FlushingSwitchValveList : List<FlushingSwitchValve>
    {
        public FlushingSwitchValveList()
        {
        }
    }
}
