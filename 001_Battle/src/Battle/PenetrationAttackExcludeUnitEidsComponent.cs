/*
 * Battle component holding a List of int eids, keeping their order and any duplicates.
 */
using System.Collections.Generic;
using Entitas;


namespace Battle
{
	[AN.Aqua.Battle]
	public class PenetrationAttackExcludeUnitEidsComponent: IComponent
	{
		public List<int> List;
	}

}
