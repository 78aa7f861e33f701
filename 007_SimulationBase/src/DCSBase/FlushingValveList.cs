/*
 * Typed list of FlushingValve symbols that forwards the three standard List constructors and adds
 * no behaviour.
 */
namespace Talrovel.SimulationBase
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
  using Talrovel.SimulationBase.Symbols;

	public class FlushingValveList : List<FlushingValve>
  {
    public FlushingValveList()
      : base()
    {
    }

    public FlushingValveList(Int32 capacity)
      : base(capacity)
    {
    }

    public FlushingValveList(IEnumerable<FlushingValve> collection)
      : base(collection)
    {
    }

  }
}
