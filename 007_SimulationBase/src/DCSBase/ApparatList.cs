/*
 * Typed list of Apparat objects that only forwards the three standard List constructors and adds
 * no behaviour.
 */
namespace Talrovel.SimulationBase.Symbols {
	using System;
	using System.Collections;
	using System.Collections.Generic;

	public class ApparatList : List<Apparat> {
		public ApparatList() : base() {
		}
		
		public ApparatList(Int32 capacity) : base(capacity) {
		}
		
		public ApparatList(IEnumerable<Apparat> collection) : base(collection) {
		}
		
	}
}
