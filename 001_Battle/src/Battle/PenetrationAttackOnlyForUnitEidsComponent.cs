/*
 * Battle component holding a List of int eids; List does not enforce uniqueness.
 */
using System.Collections.Generic;
using Entitas;


namespace Battle
{
	[AN.Aqua.Battle]
	public class PenetrationAttackOnlyForUnitEidsComponent: IComponent
	{
		public List<int> List;
	}
}
