/*
 * A typed list of FlowSplitter objects; its constructors pass nothing, a capacity or an initial
 * collection straight to List.
 */
using System.Collections.Generic;

namespace Talrovel.SimulationBase.Symbols
{
    public class FlowSplitterList : List<FlowSplitter>
    {
        public FlowSplitterList() : base()
        {
        }
        public FlowSplitterList(int capacity)
            : base(capacity)
        {
        }
        public FlowSplitterList(IEnumerable<FlowSplitter> collection)
            : base(collection)
        {
        }
    }
}
