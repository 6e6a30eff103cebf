/*
 * Battle component holding a HashSet of int eids, so each eid appears once.
 */
using System.Collections.Generic;
using Entitas;


namespace Battle
{
	[AN.Aqua.Battle]
	public class PenetrationAttackComponent: IComponent
	{
		public HashSet<int> HitUnitEIDs;
	}

}
