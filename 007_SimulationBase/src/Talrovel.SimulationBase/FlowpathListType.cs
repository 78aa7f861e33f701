/*
 * Four list selectors with explicit values; All is zero, so an unset value reads as All.
 */
using System.Collections.Generic;

namespace Talrovel.SimulationBase
{
    public enum FlowpathListType
    {
        All = 0,
        Bad = 1,
        MinTemp = 2,
        List = 3
    }
}
