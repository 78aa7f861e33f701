/*
 * Typed list of Armature objects that only forwards the three standard List constructors and adds
 * no behaviour.
 */
namespace Talrovel.SimulationBase.Symbols {
	using System;
	using System.Collections;
	using System.Collections.Generic;

	public class ArmatureList : List<Armature> {
		public ArmatureList() : base() {
		}
		
		public ArmatureList(Int32 capacity) : base(capacity) {
		}
		
		public ArmatureList(IEnumerable<Armature> collection) : base(collection) {
		}
		
	}
}
