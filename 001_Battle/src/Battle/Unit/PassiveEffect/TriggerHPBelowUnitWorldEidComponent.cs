/*
 * Set of obscured int world eids for HP-below triggers; the HashSet ignores duplicates.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using System.Collections.Generic;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class TriggerHPBelowUnitWorldEidComponent : IComponent
	{
		public HashSet<ObscuredInt> WorldEids;
	}
}
