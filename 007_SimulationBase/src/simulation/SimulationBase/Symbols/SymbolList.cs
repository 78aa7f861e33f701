/*
 * Provides a typed list of symbols whose constructors only forward to the base list.
 */
using System.Collections.Generic;

namespace Talrovel.SimulationBase.Symbols
{
    public class SymbolList : List<Symbol>
    {
        public SymbolList() : base() { }
        public SymbolList(int capacity)
            : base(capacity)
        { }
        public SymbolList(IEnumerable<Symbol> collection)
            : base(collection)
        { }
    }
}
